/*
 * Gives the editor one classifier per C/C++ text buffer and hosts the IDE wiring around it. On
 * each GetClassifier call it fetches the DTE automation object and rebuilds the shared
 * Intellisenser when the open solution changes. The first time, it also adds a Highlighterr popup
 * to the code-window context menu and hooks key-press events. A classifier receives the
 * Intellisenser that is current when it is created. The menu handlers for rescan, header/source
 * switch, statistics and the existing Rename item all work on the shared instance.
 */
using System;
using System.IO;
using System.ComponentModel.Composition;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using System.Collections.Generic;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Shell;

namespace Highlighterr
{
    /// <summary>
    /// The editor asks this export for a classifier for each buffer whose content type is C/C++.
    /// </summary>
    [Export(typeof(IClassifierProvider))]
    [ContentType("C/C++")]
    internal class HighlighterrProvider : IClassifierProvider
    {
        /// <summary>
        /// Full name of the solution the current Intellisenser was built for. A different name
        /// triggers a rebuild.
        /// </summary>
        private string _SolutionName = String.Empty;
        private DTE2 _Dte2 = null;
        private Intellisenser _Intellisenser = null;

        [Import]
        internal IClassificationTypeRegistryService ClassificationRegistry;
        [Import]
        internal SVsServiceProvider ServiceProvider;
        [Import]
        internal ITextEditorFactoryService TextEditorService;

        private TextDocumentKeyPressEvents _TextDocKeyEvents = null;
        private _dispTextDocumentKeyPressEvents_BeforeKeyPressEventHandler _KeyBeforeHandler = null;
        private _dispTextDocumentKeyPressEvents_AfterKeyPressEventHandler _KeyAfterHandler = null;
        private EventHandler<TextViewCreatedEventArgs> _TvEventHandler = null;
        private List<ITextView> _AllTextViews = new List<ITextView>();
        private ITextView _ITextView = null;

        private CommandBar _CodeWindowCommandBar = null;
        private CommandBarPopup _HighlighterrPopup = null;

        private CommandBarControl _RescanPopupButton = null;
        private CommandBarEvents _RescanPopupEvents = null;

        private CommandBarControl _SwitchPopupButton = null;
        private CommandBarEvents _SwitchPopupEvents = null;
        private WindowEvents _WindowEvents = null;

        private CommandBarControl _StatsPopupButton = null;
        private CommandBarEvents _StatsPopupEvents = null;
        private StatisticsForm _StatsForm = null;

        private CommandBarEvents _RenamePopupEvents = null;

        /// <summary>
        /// Path of the last activated document and of its .h/.cpp counterpart. Both are set on
        /// window activation and read by the Switch item.
        /// </summary>
        string _SourceFileName = String.Empty;
        string _AltSourceFileName = String.Empty;

        public IClassifier GetClassifier(ITextBuffer buffer)
        {
            // Fetched again on every call, before the two Ensure steps, which both read _Dte2.
            _Dte2 = (DTE2)ServiceProvider.GetService(typeof(DTE));
            EnsureIntellisenser();
            EnsureHighlighterrMenuItems();

            // Attached once; the handlers are kept in fields so they stay attached.
            if (_TextDocKeyEvents == null)
            {
                _TextDocKeyEvents = ((Events2)_Dte2.Events).get_TextDocumentKeyPressEvents(null);
                _KeyBeforeHandler = new _dispTextDocumentKeyPressEvents_BeforeKeyPressEventHandler(BeforeKeyPress);
                _KeyAfterHandler = new _dispTextDocumentKeyPressEvents_AfterKeyPressEventHandler(AfterKeyPress);
                _TextDocKeyEvents.BeforeKeyPress += _KeyBeforeHandler;
                _TextDocKeyEvents.AfterKeyPress += _KeyAfterHandler;
            }

            // GetOrCreateSingletonProperty stores the classifier in the buffer's property bag, so
            // repeat calls for the same buffer return the first instance, together with the
            // Intellisenser it was given.
            return buffer.Properties.GetOrCreateSingletonProperty<Highlighterr>
            (
                delegate { return new Highlighterr(ClassificationRegistry, _Intellisenser, buffer); }
            );
        }

        /// <summary>
        /// With no solution open, both names can be empty and compare equal; the null check below
        /// still creates the first instance. An open statistics window is pointed at each new
        /// instance.
        /// </summary>
        private void EnsureIntellisenser()
        {
            if (_Dte2.Solution.FullName != _SolutionName)
            {
                _Intellisenser = null;
                _SolutionName = _Dte2.Solution.FullName;
            }

            if (_Intellisenser == null)
            {
                _Intellisenser = new Intellisenser(_Dte2);
                if (_StatsForm != null)
                {
                    _StatsForm.SetIntellisenser(_Intellisenser);
                }
            }
        }

        private void EnsureHighlighterrMenuItems()
        {
            if (_CodeWindowCommandBar == null)
            {
                // CommandBars is read by late-bound reflection on the DTE object and cast to the
                // CommandBars interface.
                var commandBars = (CommandBars)_Dte2.GetType().InvokeMember("CommandBars", System.Reflection.BindingFlags.GetProperty, null, _Dte2, null);
                _CodeWindowCommandBar = commandBars["Code Window"];
                // The popup is added to the "Code Window" context menu with the last argument
                // true, which marks the control as temporary. The whole block runs only once,
                // guarded by _CodeWindowCommandBar.
                _HighlighterrPopup = (CommandBarPopup)_CodeWindowCommandBar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
                _HighlighterrPopup.Caption = "Highlighterr";

                _RescanPopupButton = _HighlighterrPopup.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
                _RescanPopupButton.Style = MsoButtonStyle.msoButtonWrapCaption;
                _RescanPopupButton.Caption = "Rescan Solution";
                // get_CommandBarEvents is invoked by reflection with the button as its argument to
                // get that control's click event source. The result is kept in a field together
                // with its handler.
                _RescanPopupEvents = (CommandBarEvents)_Dte2.Events.GetType().InvokeMember("get_CommandBarEvents", System.Reflection.BindingFlags.InvokeMethod, null, _Dte2.Events, new object[] { _RescanPopupButton });
                _RescanPopupEvents.Click += RescanPopup_Click;

                _SwitchPopupButton = _HighlighterrPopup.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
                _SwitchPopupButton.Style = MsoButtonStyle.msoButtonWrapCaption;
                _SwitchPopupButton.Caption = "Switch to...";
                // Starts disabled. WindowEvents_WindowActivated enables it once a counterpart file
                // exists.
                _SwitchPopupButton.Enabled = false;
                _SwitchPopupEvents = (CommandBarEvents)_Dte2.Events.GetType().InvokeMember("get_CommandBarEvents", System.Reflection.BindingFlags.InvokeMethod, null, _Dte2.Events, new object[] { _SwitchPopupButton });
                _SwitchPopupEvents.Click += SwitchPopup_Click;
                // Each window activation sets the item's caption and state for the new file.
                _WindowEvents = _Dte2.Events.get_WindowEvents(null);
                _WindowEvents.WindowActivated += WindowEvents_WindowActivated;

                _StatsPopupButton = _HighlighterrPopup.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
                _StatsPopupButton.Style = MsoButtonStyle.msoButtonWrapCaption;
                _StatsPopupButton.Caption = "View Statistics";
                _StatsPopupEvents = (CommandBarEvents)_Dte2.Events.GetType().InvokeMember("get_CommandBarEvents", System.Reflection.BindingFlags.InvokeMethod, null, _Dte2.Events, new object[] { _StatsPopupButton });
                _StatsPopupEvents.Click += StatsPopup_Click;

                // Hooks the existing "Rename..." entry of the code-window menu, so clicking it
                // also opens RenameForm.
                _RenamePopupEvents = (CommandBarEvents)_Dte2.Events.GetType().InvokeMember("get_CommandBarEvents", System.Reflection.BindingFlags.InvokeMethod, null, _Dte2.Events, new object[] { _CodeWindowCommandBar.Controls["Rename..."] });
                _RenamePopupEvents.Click += RenamePopup_Click;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Windows without a document are ignored, and activating the same file again changes
        /// nothing.
        /// </summary>
        private void WindowEvents_WindowActivated(Window GotFocus, Window LostFocus)
        {
            var document = GotFocus.Document;
            if (document != null)
            {
                var currentFileName = document.FullName;
                if (currentFileName != _SourceFileName)
                {
                    // New file has been activated...
                    _SourceFileName = currentFileName;

                    if (_SwitchPopupButton != null)
                    {
                        var pathNameOnly = Path.GetDirectoryName(_SourceFileName);
                        var fileNameNoExt = Path.GetFileNameWithoutExtension(_SourceFileName);
                        var fileExtOnly = Path.GetExtension(_SourceFileName).ToLower();

                        // Only .h and .cpp pair up. Example: "dir\foo.H" lowers to ".h", so the
                        // alternate is "dir\foo.cpp" and the caption reads "Switch to foo.cpp".
                        // Any other extension gives an empty otherExt and the generic caption.
                        var otherExt = fileExtOnly == ".h" ? ".cpp" : fileExtOnly == ".cpp" ? ".h" : String.Empty;

                        var otherName = fileNameNoExt + otherExt;

                        _AltSourceFileName = pathNameOnly + System.IO.Path.DirectorySeparatorChar + otherName;

                        bool fileExists = System.IO.File.Exists(_AltSourceFileName);

                        _SwitchPopupButton.Caption = !String.IsNullOrEmpty(otherExt) ? String.Format("Switch to {0}", otherName) : "Switch to...";
                        _SwitchPopupButton.Enabled = fileExists;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only while statement completion is showing, and reads only the first char of
        /// Keypress. An identifier char runs Edit.ListMembers again. Enter, space, '.', '+', '-'
        /// and '=' pass through without any command. Any other char below 255 runs
        /// Edit.SelectionCancel. Chars at 255 and above skip all handling.
        /// </summary>
        private void BeforeKeyPress(string Keypress, TextSelection Selection, bool InStatementCompletion, ref bool CancelKeypress)
        {
            if (InStatementCompletion)
            {
                int keycode = Keypress[0];
                if (keycode < 255)
                {
                    if (_Intellisenser.IsIdentifierChar[keycode])
                    {
                        _Dte2.ExecuteCommand("Edit.ListMembers", "");
                        return;
                    }
                    else
                    {
                        switch (keycode)
                        {
                            case 13: // Enter
                            case 32: // Space
                            case 46: // Period
                            case 43: // Plus
                            case 45: // Minus
                            case 61: // Equals
                                return;
                            default:
                                _Dte2.ExecuteCommand("Edit.SelectionCancel", "");
                                break;
                        }
                    }
                }
            }
        }

        private void AfterKeyPress(string Keypress, TextSelection Selection, bool InStatementCompletion)
        {
        }

        private void TextEditorService_TextViewCreated(object sender, TextViewCreatedEventArgs e)
        {
            _AllTextViews.Add(e.TextView);
            _ITextView = e.TextView;
        }

        #endregion

        #region Highlighterr Popup Menu Event Handlers

        private void RenamePopup_Click(object CommandBarControl, ref bool Handled, ref bool CancelDefault)
        {
            // FindDefinition runs in the constructor and calls Close when nothing matches.
            // IsDisposed is checked so that a form closed that way is not shown. The form is
            // disposed after the modal dialog returns.
            RenameForm renameForm = new RenameForm(_Intellisenser, _Dte2.ActiveDocument);
            if (renameForm.IsDisposed == false)
            {
                renameForm.ShowDialog();
                renameForm.Dispose();
            }
        }

        private void RescanPopup_Click(object CommandBarControl, ref bool Handled, ref bool CancelDefault)
        {
            if (_Intellisenser != null)
            {
                // Reloads the items of the shared Intellisenser, if one has been created.
                _Intellisenser.ReloadSolutionItems();
            }
        }

        private void SwitchPopup_Click(object CommandBarControl, ref bool Handled, ref bool CancelDefault)
        {
            // Existence is checked again at click time, not taken from the button state set on
            // activation. The file opens in its primary view.
            if (System.IO.File.Exists(_AltSourceFileName))
            {
                _Dte2.ItemOperations.OpenFile(_AltSourceFileName, EnvDTE.Constants.vsViewKindPrimary);
            }
        }

        private void StatsPopup_Click(object CommandBarControl, ref bool Handled, ref bool CancelDefault)
        {
            // Reuses a live statistics window, or creates a new one after the previous one was
            // closed and disposed. Either way it is rebound to the current Intellisenser on every
            // click.
            if (_StatsForm == null || _StatsForm.IsDisposed)
            {
                _StatsForm = new StatisticsForm();
            }

            _StatsForm.SetIntellisenser(_Intellisenser);
            _StatsForm.Show();
        }

        #endregion

    }
}
