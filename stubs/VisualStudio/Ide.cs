// Stand-in for Visual Studio itself (not rebuilt here), shared by the example host and the tests: it
// composes the extension's MEF parts, opens files into editor windows, asks the classifier providers
// whose content type fits, and raises the automation events as Visual Studio does.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Highlighterr;
using Microsoft.VisualC;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Mono.Data.Sqlite;

namespace VisualStudioStandIn
{
    public class Ide
    {
        static readonly string[] CppExtensions = { ".c", ".cpp", ".cxx", ".h", ".hpp", ".inl" };

        readonly CompositionContainer _Container;
        readonly List<Editor> _Editors = new List<Editor>();

        /// <summary>
        /// A TypeCatalog of the extension's parts: an AssemblyCatalog would load the WPF format definitions.
        /// </summary>
        public Ide(string solutionPath)
        {
            Dte = new Dte(this);
            OpenSolution(solutionPath);

            var catalog = new TypeCatalog(
                typeof(HighlighterrProvider), typeof(HLSLHighlighterrProvider),
                typeof(HighlighterrTypeClassificationDefinition), typeof(HighlighterrSomethingClassificationDefinition),
                typeof(HighlighterrTypedefClassificationDefinition), typeof(HighlighterrFunctionClassificationDefinition),
                typeof(HighlighterrEnumClassificationDefinition), typeof(HighlighterrMacroClassificationDefinition));
            string definitionContract = AttributedModelServices.GetContractName(typeof(ClassificationTypeDefinition));
            var names = catalog.Parts.SelectMany(part => part.ExportDefinitions)
                .Where(export => export.ContractName == definitionContract)
                .Select(export => (string)export.Metadata["Name"]);
            Registry = new ClassificationTypeRegistry(names.Concat(new[] { "Keyword", "Comment" }));

            _Container = new CompositionContainer(catalog);
            _Container.ComposeExportedValue<IClassificationTypeRegistryService>(Registry);
            _Container.ComposeExportedValue<SVsServiceProvider>(new ServiceProvider(Dte));
            // WPF's editor factory: nothing reads the views its handler would collect.
            _Container.ComposeExportedValue<ITextEditorFactoryService>(null);
        }

        public Dte Dte { get; }
        public ClassificationTypeRegistry Registry { get; }
        public EventsStandIn Events => (EventsStandIn)Dte.Events;
        public Editor ActiveEditor { get; private set; }
        public CommandBarControls CodeWindowMenu => ((CommandBars)Dte.CommandBars)["Code Window"].Controls;

        /// <summary>
        /// Without a path no solution is open and FullName is empty. The browse database beside the
        /// solution is Visual Studio's part: a missing X.sdf is made here from X.sql, when there is one.
        /// </summary>
        public void OpenSolution(string solutionPath)
        {
            string fullName = string.IsNullOrEmpty(solutionPath) ? string.Empty : Path.GetFullPath(solutionPath);
            string sdf = Path.ChangeExtension(fullName, "sdf"), sql = Path.ChangeExtension(fullName, "sql");
            if (fullName != string.Empty && !File.Exists(sdf) && File.Exists(sql))
            {
                using (var connection = new SqliteConnection("Data Source=" + sdf))
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = File.ReadAllText(sql);
                        command.ExecuteNonQuery();
                    }
                }
            }
            Dte.Solution = new SolutionStandIn(fullName);
        }

        /// <summary>
        /// Opens the file in an editor window, or activates the one it is open in. C/C++ files are also
        /// text, so their buffers are offered to the "Text" providers as well.
        /// </summary>
        public Editor Open(string path)
        {
            path = Path.GetFullPath(path);
            Editor editor = _Editors.FirstOrDefault(e => e.Path == path);
            if (editor == null)
            {
                editor = new Editor(path, new TextBuffer(File.ReadAllText(path)));
                var contentTypes = new List<string> { "Text" };
                if (CppExtensions.Contains(Path.GetExtension(path).ToLower()))
                {
                    editor.Buffer.Properties.AddProperty(typeof(CppColorer), new CppColorer(editor.Buffer));
                    contentTypes.Add("C/C++");
                }
                foreach (var provider in _Container.GetExports<IClassifierProvider, IDictionary<string, object>>())
                {
                    if (((string[])provider.Metadata["ContentTypes"]).Any(contentTypes.Contains))
                    {
                        IClassifier classifier = provider.Value.GetClassifier(editor.Buffer);
                        if (classifier != null)
                            editor.Add(classifier);
                    }
                }
                _Editors.Add(editor);
                // The new window's view asks for the colours of the lines it shows.
                editor.GetSpans();
            }

            EnvDTE.Window lostFocus = ActiveEditor?.Window;
            ActiveEditor = editor;
            Events.Windows.RaiseWindowActivated(editor.Window, lostFocus);
            return editor;
        }

        /// <summary>
        /// The first item of the code window's context menu, or of a popup in it, with this caption.
        /// </summary>
        public CommandBarControlStandIn FindMenuItem(string caption)
        {
            var items = CodeWindowMenu.Cast<CommandBarControlStandIn>().ToList();
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Caption == caption)
                    return items[i];
                if (items[i].Controls != null)
                    items.AddRange(items[i].Controls.Cast<CommandBarControlStandIn>());
            }
            return null;
        }

        /// <summary>
        /// A key typed while the completion list is open; returns the commands the extension ran for it.
        /// </summary>
        public List<string> TypeInCompletionList(string key)
        {
            Dte.ExecutedCommands.Clear();
            Events.KeyPresses.RaiseKeyPress(key, ActiveEditor?.Document.Selection, true);
            return Dte.ExecutedCommands.ToList();
        }
    }

    /// <summary>
    /// An editor window: its buffer with the ITextDocument that names the file, the classifiers the
    /// providers gave, and the spans their ClassificationChanged events reported.
    /// </summary>
    public class Editor
    {
        readonly List<IClassifier> _Classifiers = new List<IClassifier>();

        public Editor(string path, TextBuffer buffer)
        {
            Path = path;
            Buffer = buffer;
            Buffer.Properties.AddProperty(typeof(ITextDocument), new EditorTextDocument(buffer, path));
            Document = new DocumentStandIn(path, buffer);
            Window = new WindowStandIn(Document);
        }

        public string Path { get; }
        public TextBuffer Buffer { get; }
        public DocumentStandIn Document { get; }
        public WindowStandIn Window { get; }
        public List<SnapshotSpan> ChangedSpans { get; } = new List<SnapshotSpan>();

        public void Add(IClassifier classifier)
        {
            _Classifiers.Add(classifier);
            classifier.ClassificationChanged += (sender, e) => ChangedSpans.Add(e.ChangeSpan);
        }

        /// <summary>
        /// Asks each classifier line by line, as the editor view does, for the whole buffer.
        /// </summary>
        public List<ClassificationSpan> GetSpans()
        {
            return Buffer.CurrentSnapshot.Lines
                .SelectMany(line => _Classifiers.SelectMany(c => c.GetClassificationSpans(line.ExtentIncludingLineBreak)))
                .OrderBy(span => span.Span.Start.Position).ToList();
        }

        /// <summary>
        /// Line and column are 1-based, as the editor shows them.
        /// </summary>
        public int Position(int line, int column) { return Buffer.CurrentSnapshot.GetLineFromLineNumber(line - 1).Start.Position + column - 1; }

        public void Replace(int line, int column, int delete, string text)
        {
            ChangedSpans.Clear();
            Buffer.Replace(new Span(Position(line, column), delete), text);
        }

        public void MoveCaret(int line, int column) { ((TextSelectionStandIn)Document.Selection).MoveTo(Position(line, column)); }
    }
}
