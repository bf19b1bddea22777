// Stand-in for Visual Studio's automation model (DTE), not rebuilt here: the solution, the command bars
// with the code window's context menu, the event sources the host raises, windows, documents and their
// text selection, and the code model elements that code model events carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;

namespace VisualStudioStandIn
{
    public class ServiceProvider : SVsServiceProvider
    {
        readonly Dte _Dte;

        public ServiceProvider(Dte dte) { _Dte = dte; }

        /// <summary>
        /// Any type other than DTE gives null here, whereas Visual Studio's provider serves many
        /// services.
        /// </summary>
        public object GetService(Type serviceType) { return serviceType == typeof(DTE) ? _Dte : null; }
    }

    public class Dte : DTE2, DTE
    {
        readonly Ide _Ide;

        public Dte(Ide ide)
        {
            _Ide = ide;
            ItemOperations = new ItemOperationsStandIn(ide);
        }

        public Solution Solution { get; set; }
        public object CommandBars { get; } = new CommandBarsStandIn();
        public Events Events { get; } = new EventsStandIn();
        public ItemOperations ItemOperations { get; }
        public Document ActiveDocument => _Ide.ActiveEditor?.Document;

        /// <summary>
        /// Every command the extension runs, in order.
        /// </summary>
        public List<string> ExecutedCommands { get; } = new List<string>();

        /// <summary>
        /// This only records the name and ignores CommandArgs; Visual Studio runs the command.
        /// </summary>
        public void ExecuteCommand(string CommandName, string CommandArgs = "") { ExecutedCommands.Add(CommandName); }
    }

    /// <summary>
    /// Properties holds "Path", the .sln file's full path.
    /// </summary>
    public class SolutionStandIn : Solution, Properties
    {
        public SolutionStandIn(string fullName) { FullName = fullName; }

        public string FullName { get; }
        public Properties Properties => this;

        public Property Item(object index)
        {
            if ((string)index != "Path")
                throw new ArgumentException("Unknown property: " + index);
            return new PropertyStandIn(FullName);
        }
    }

    public class PropertyStandIn : Property
    {
        public PropertyStandIn(object value) { Value = value; }

        public dynamic Value { get; }
    }

    /// <summary>
    /// get_CommandBarEvents gives the events object of one control; the extension calls it by name.
    /// </summary>
    public class EventsStandIn : Events2
    {
        public WindowEventsStandIn Windows { get; } = new WindowEventsStandIn();
        public KeyPressEventsStandIn KeyPresses { get; } = new KeyPressEventsStandIn();
        public CodeModelEventsStandIn CodeModel { get; } = new CodeModelEventsStandIn();

        public CommandBarEvents get_CommandBarEvents(object CommandBarControl) { return ((CommandBarControlStandIn)CommandBarControl).Events; }
        /// <summary>
        /// The filter is ignored: one shared object reports every window, whereas Visual Studio
        /// limits the events to the given window.
        /// </summary>
        public WindowEvents get_WindowEvents(Window WindowFilter = null) { return Windows; }
        /// <summary>
        /// The document filter is ignored, so key presses in any document reach the same handlers.
        /// </summary>
        public TextDocumentKeyPressEvents get_TextDocumentKeyPressEvents(EnvDTE.TextDocument TextDocument = null) { return KeyPresses; }
        public CodeModelEvents get_CodeModelEvents(CodeElement Reserved = null) { return CodeModel; }
    }

    public class WindowEventsStandIn : WindowEvents
    {
        public event _dispWindowEvents_WindowActivatedEventHandler WindowActivated;

        public void RaiseWindowActivated(Window gotFocus, Window lostFocus) { WindowActivated?.Invoke(gotFocus, lostFocus); }
    }

    public class KeyPressEventsStandIn : TextDocumentKeyPressEvents
    {
        public event _dispTextDocumentKeyPressEvents_BeforeKeyPressEventHandler BeforeKeyPress;
        public event _dispTextDocumentKeyPressEvents_AfterKeyPressEventHandler AfterKeyPress;

        /// <summary>
        /// AfterKeyPress follows only when no BeforeKeyPress handler cancelled the key.
        /// </summary>
        public void RaiseKeyPress(string keypress, TextSelection selection, bool inStatementCompletion)
        {
            bool cancel = false;
            // All handlers share one cancel flag, and neither event types the key into the buffer
            // as Visual Studio would.
            BeforeKeyPress?.Invoke(keypress, selection, inStatementCompletion, ref cancel);
            if (!cancel)
                AfterKeyPress?.Invoke(keypress, selection, inStatementCompletion);
        }
    }

    public class CodeModelEventsStandIn : CodeModelEvents
    {
        public event _dispCodeModelEvents_ElementAddedEventHandler ElementAdded;
        public event _dispCodeModelEvents_ElementChangedEventHandler ElementChanged;
        public event _dispCodeModelEvents_ElementDeletedEventHandler ElementDeleted;

        public void RaiseElementAdded(CodeElement element) { ElementAdded?.Invoke(element); }
        public void RaiseElementChanged(CodeElement element, vsCMChangeKind change) { ElementChanged?.Invoke(element, change); }
        public void RaiseElementDeleted(object parent, CodeElement element) { ElementDeleted?.Invoke(parent, element); }
    }

    /// <summary>
    /// A code element inside a collection whose Parent is the enclosing element, or null at file level.
    /// </summary>
    public class CodeElementStandIn : CodeElement2
    {
        public CodeElementStandIn(string name, vsCMElement kind, CodeElementStandIn parent)
        {
            Name = name;
            Kind = kind;
            Collection = new CodeElementsStandIn(parent);
        }

        public string Name { get; set; }
        public vsCMElement Kind { get; }
        public CodeElements Collection { get; }
    }

    public class CodeElementsStandIn : CodeElements
    {
        public CodeElementsStandIn(CodeElementStandIn parent) { Parent = parent; }

        public dynamic Parent { get; }
    }

    /// <summary>
    /// Holds the "Code Window" context menu, which already has Visual Studio's own "Rename..." item.
    /// </summary>
    public class CommandBarsStandIn : CommandBars
    {
        readonly List<CommandBar> _Bars = new List<CommandBar> { new CommandBarStandIn("Code Window", "Rename...") };

        public CommandBar this[object Index] => _Bars.Cast<CommandBarStandIn>().Single(bar => bar.Name == (string)Index);

        public IEnumerator GetEnumerator() { return _Bars.GetEnumerator(); }
    }

    public class CommandBarStandIn : CommandBar
    {
        public CommandBarStandIn(string name, params string[] captions)
        {
            Name = name;
            foreach (string caption in captions)
                Controls.Add(MsoControlType.msoControlButton).Caption = caption;
        }

        public string Name { get; }
        public CommandBarControls Controls { get; } = new CommandBarControlsStandIn();
    }

    /// <summary>
    /// A control is found by its caption.
    /// </summary>
    public class CommandBarControlsStandIn : CommandBarControls
    {
        readonly List<CommandBarControlStandIn> _Controls = new List<CommandBarControlStandIn>();

        /// <summary>
        /// Id, Parameter, Before and Temporary are ignored and the control is always appended,
        /// whereas Visual Studio inserts it before the given position.
        /// </summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            var control = new CommandBarControlStandIn(Type is MsoControlType && (MsoControlType)Type == MsoControlType.msoControlPopup);
            _Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Only captions work; an index number throws an invalid cast, whereas Visual Studio also
        /// accepts 1-based positions.
        /// </summary>
        public CommandBarControl this[object Index] => _Controls.Single(c => c.Caption == (string)Index);

        public IEnumerator GetEnumerator() { return _Controls.GetEnumerator(); }
    }

    /// <summary>
    /// A button, or a popup whose Controls hold its submenu; Click raises its events object's Click.
    /// </summary>
    public class CommandBarControlStandIn : CommandBarPopup
    {
        public CommandBarControlStandIn(bool isPopup)
        {
            if (isPopup)
                Controls = new CommandBarControlsStandIn();
        }

        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public MsoButtonStyle Style { get; set; }
        public CommandBarControls Controls { get; }
        public CommandBarEventsStandIn Events { get; } = new CommandBarEventsStandIn();

        public void Click() { Events.RaiseClick(this); }
    }

    public class CommandBarEventsStandIn : CommandBarEvents
    {
        public event _dispCommandBarControlEvents_ClickEventHandler Click;

        public void RaiseClick(object control)
        {
            // The Handled and CancelDefault results are dropped, and no command runs for the
            // click.
            bool handled = false, cancelDefault = false;
            Click?.Invoke(control, ref handled, ref cancelDefault);
        }
    }

    public class ItemOperationsStandIn : ItemOperations
    {
        readonly Ide _Ide;

        public ItemOperationsStandIn(Ide ide) { _Ide = ide; }

        public Window OpenFile(string FileName, string ViewKind = "{00000000-0000-0000-0000-000000000000}") { return _Ide.Open(FileName).Window; }
    }

    public class WindowStandIn : Window
    {
        public WindowStandIn(Document document) { Document = document; }

        public Document Document { get; }
    }

    public class DocumentStandIn : Document
    {
        public DocumentStandIn(string fullName, ITextBuffer buffer)
        {
            FullName = fullName;
            Selection = new TextSelectionStandIn(buffer);
        }

        public string FullName { get; }
        public dynamic Selection { get; }
    }

    /// <summary>
    /// A selection from Anchor to Active over the buffer's text. Words are runs of letters, digits and
    /// '_', or single other characters; WordRight also takes the blanks after a word, as Visual Studio's does.
    /// </summary>
    public class TextSelectionStandIn : TextSelection
    {
        readonly ITextBuffer _Buffer;

        public TextSelectionStandIn(ITextBuffer buffer) { _Buffer = buffer; }

        public int Anchor { get; private set; }
        public int Active { get; private set; }
        string BufferText => _Buffer.CurrentSnapshot.GetText();
        public string Text => BufferText.Substring(Math.Min(Anchor, Active), Math.Abs(Active - Anchor));

        public void MoveTo(int position) { Anchor = Active = position; }

        public void WordLeft(bool Extend = false, int Count = 1)
        {
            string text = BufferText;
            int pos = Active;
            for (int n = 0; n < Count && pos > 0; n++)
            {
                while (pos > 0 && IsBlank(text[pos - 1]))
                    pos--;
                if (pos > 0 && IsWordChar(text[pos - 1]))
                {
                    while (pos > 0 && IsWordChar(text[pos - 1]))
                        pos--;
                }
                else if (pos > 0)
                {
                    pos--;
                }
            }
            Move(pos, Extend);
        }

        public void WordRight(bool Extend = false, int Count = 1)
        {
            string text = BufferText;
            int pos = Active;
            for (int n = 0; n < Count && pos < text.Length; n++)
            {
                if (IsWordChar(text[pos]))
                {
                    while (pos < text.Length && IsWordChar(text[pos]))
                        pos++;
                }
                else
                {
                    pos++;
                }
                while (pos < text.Length && IsBlank(text[pos]))
                    pos++;
            }
            Move(pos, Extend);
        }

        void Move(int pos, bool extend)
        {
            Active = pos;
            if (!extend)
                Anchor = pos;
        }

        static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_'; }
        static bool IsBlank(char c) { return c == ' ' || c == '\t'; }
    }
}
