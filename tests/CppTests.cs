using System;
using System.Linq;
using System.Windows.Forms;
using VisualStudioStandIn;
using Xunit;

namespace Highlighterr.Tests
{
    public class CppTests : IDisposable
    {
        readonly Workspace _Workspace = new Workspace();

        public void Dispose() { _Workspace.Dispose(); }

        [Fact]
        public void SymbolsFromTheSdfAreColouredOutsideCommentsAndStrings()
        {
            // By the expected spans, the fourth value of a row picks the classification: 1 gives
            // Type, 22 Function and 33 Macro.
            var ide = new Ide(_Workspace.Solution("1, 0, 1, 1, 'Widget', 0", "2, 0, 1, 22, 'Draw', 0", "3, 0, 1, 33, 'MAX', 0"));

            var spans = _Workspace.Spans(ide, "a.cpp", "Widget w; // Widget\nDraw(MAX, \"Widget\", 'W');\n/* Widget\nDraw */ Draw");

            Assert.Equal(new[] { "Widget:HighlighterrType", "Draw:HighlighterrFunction", "MAX:HighlighterrMacro", "Draw:HighlighterrFunction" }, spans);
        }

        [Fact]
        public void EachLoadedKindGetsItsClassification()
        {
            var ide = new Ide(_Workspace.Solution(
                "1, 0, 1, 1, 'k1', 0", "2, 0, 1, 2, 'k2', 0", "3, 0, 1, 4, 'k4', 0", "4, 0, 1, 5, 'k5', 0", "5, 0, 1, 9, 'k9', 0",
                "6, 0, 1, 17, 'k17', 0", "7, 0, 1, 22, 'k22', 0", "8, 0, 1, 33, 'k33', 0", "9, 0, 1, 47, 'k47', 0", "10, 0, 1, 3, 'k3', 0"));

            // Ten rows are loaded but only nine spans are expected, because kind 3 gets no
            // classification; k5 and k17 show that several kinds share one classification.
            var spans = _Workspace.Spans(ide, "a.cpp", "k1 k2 k4 k5 k9 k17 k22 k33 k47 k3;");

            Assert.Equal(new[]
            {
                "k1:HighlighterrType", "k2:HighlighterrFunction", "k4:HighlighterrEnum", "k5:HighlighterrType", "k9:HighlighterrEnum",
                "k17:HighlighterrType", "k22:HighlighterrFunction", "k33:HighlighterrMacro", "k47:HighlighterrTypedef",
            }, spans);
        }

        [Fact]
        public void TheFirstRowOfANameWins()
        {
            // The name appears with kind 33 and then with kind 22, and only the earlier row's
            // Macro is kept.
            var ide = new Ide(_Workspace.Solution("1, 0, 1, 33, 'Twice', 0", "2, 0, 1, 22, 'Twice', 0"));

            Assert.Equal(new[] { "Twice:HighlighterrMacro" }, _Workspace.Spans(ide, "a.cpp", "Twice;"));
        }

        [Fact]
        public void EveryLookupCountsAsAParsedWordUntilTheNextLoad()
        {
            var ide = new Ide(_Workspace.Solution("1, 0, 1, 1, 'Widget', 0"));
            var intellisenser = new Intellisenser(ide.Dte);

            Assert.NotNull(intellisenser.Find("Widget"));
            Assert.Null(intellisenser.Find("Gadget"));
            // A miss counts as well as a hit, so two lookups give 2.
            Assert.Equal(2, intellisenser.WordsParsed);

            intellisenser.ReloadSolutionItems();

            Assert.Equal(0, intellisenser.WordsParsed);
            Assert.Equal(1, intellisenser.TotalItemsInDictionary);
        }

        [Fact]
        public void AMissingSdfIsLoggedAndNothingIsColoured()
        {
            // An empty solution with no SDF beside it; the check that NoDatabase.sdf still doesn't
            // exist shows the failed open leaves no file behind.
            var ide = new Ide(_Workspace.Write("NoDatabase.sln", string.Empty));

            Assert.Empty(_Workspace.Spans(ide, "a.cpp", "Widget w;"));
            var intellisenser = new Intellisenser(ide.Dte);
            Assert.Contains("Unable to open the database file", intellisenser.ErrorLog.Single());
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(_Workspace.Folder, "NoDatabase.sdf")));

            // With no DTE the lookup gives null and logs a NullReferenceException rather than
            // throwing.
            var noDte = new Intellisenser(null);
            Assert.Null(noDte.Find("Widget"));
            Assert.Contains("NullReferenceException", noDte.ErrorLog.Single());
        }

        [Fact]
        public void RescanReloadsTheSdf()
        {
            var ide = new Ide(_Workspace.Solution("1, 0, 1, 1, 'Widget', 0"));
            Editor editor = ide.Open(_Workspace.Write("a.cpp", "Widget Gadget;"));
            // The database changes after the file is open, so the new rows only reach the editor
            // through Rescan Solution.
            _Workspace.Execute("INSERT INTO code_items VALUES (2, 0, 1, 22, 'Gadget', 0); DELETE FROM code_items WHERE id = 1;");

            ide.FindMenuItem("Rescan Solution").Click();

            Assert.Equal(new[] { "Gadget:HighlighterrFunction" }, Workspace.Spans(editor));
        }

        [Fact]
        public void StatisticsShowTheLoadedAndParsedWordsAndTheErrorLog()
        {
            var ide = new Ide(_Workspace.Write("NoDatabase.sln", string.Empty));
            Editor editor = ide.Open(_Workspace.Write("a.cpp", "one two three"));

            ide.FindMenuItem("View Statistics").Click();

            var form = Application.OpenForms.OfType<StatisticsForm>().Single();
            Assert.Equal("SDF: NoDatabase.sdf, 0 words loaded", form.Controls.Find("SDFLabel", true)[0].Text);
            Assert.Equal("Words parsed: 3", form.Controls.Find("WordsParsedLabel", true)[0].Text);
            Assert.Contains("Unable to open the database file", form.Controls.Find("ErrorLogTextBox", true)[0].Text);

            // By these asserts, after GetSpans parses the three words again and Rescan Solution
            // fails a second time, Refresh shows two logged failures and 'Words parsed: 6'.
            editor.GetSpans();
            ide.FindMenuItem("Rescan Solution").Click();
            ((Button)form.Controls.Find("RefreshButton", true)[0]).PerformClick();
            var log = form.Controls.Find("ErrorLogTextBox", true)[0].Text;
            Assert.Equal(2, log.Split('\n').Count(line => line.Contains("Unable to open the database file")));
            Assert.Equal("Words parsed: 6", form.Controls.Find("WordsParsedLabel", true)[0].Text);

            // Once the form is closed, View Statistics opens a new form instead of showing the old
            // one.
            form.Close();
            ide.FindMenuItem("View Statistics").Click();

            var second = Application.OpenForms.OfType<StatisticsForm>().Single();
            Assert.NotSame(form, second);
            second.Close();
        }
    }
}
