using System;
using System.Linq;
using System.Windows.Forms;
using VisualStudioStandIn;
using Xunit;

namespace Highlighterr.Tests
{
    public class RenameTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes into its own folder,
        /// which Dispose removes.
        /// </summary>
        readonly Workspace _Workspace = new Workspace();

        public void Dispose() { _Workspace.Dispose(); }

        /// <summary>
        /// Clicks Visual Studio's "Rename..." item; the dialogs it opens are modal, so a timer looks at
        /// each form that shows while the click runs, then closes it.
        /// </summary>
        static void ClickRename(Ide ide, Action<Form> look)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                // A WinForms timer ticks on the UI thread, so it keeps firing inside the modal
                // loop that holds Click until the form closes.
                timer.Tick += delegate
                {
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (form != null)
                    {
                        // Stopping first keeps later ticks from calling look again on the same
                        // form while it is inspected; restarting after Close lets a second form
                        // from the same click be seen too.
                        timer.Stop();
                        look(form);
                        form.Close();
                        timer.Start();
                    }
                };
                timer.Start();
                ide.FindMenuItem("Rename...").Click();
            }
        }

        [Fact]
        public void RenameListsTheDefinitionsOfTheWordUnderTheCaret()
        {
            // Rows are id, parent_id, file_id, kind, name, attributes; both Widget rows should
            // appear as nodes, and the Draw row, with another name, should not.
            var ide = new Ide(_Workspace.Solution("1, 0, 1, 1, 'Widget', 0", "2, 1, 2, 22, 'Widget', 4", "3, 0, 1, 22, 'Draw', 0"));
            ide.Open(_Workspace.Write("a.cpp", "void f() { Widget w; }")).MoveCaret(1, 14);
            RenameForm shown = null;
            string[] nodes = null;
            int height = 0, treeHeight = 0, hiddenHeight = 0, shownHeight = 0;

            ClickRename(ide, form =>
            {
                shown = form as RenameForm;
                nodes = form.Controls.Find("ResultsTreeView", true).Cast<TreeView>().Single().Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                Assert.Equal("Widget", form.Controls.Find("NewNameTextBox", true)[0].Text);
                var preview = (CheckBox)form.Controls.Find("PreviewChangesCheckBox", true)[0];
                height = form.Height;
                treeHeight = form.Controls.Find("ResultsTreeView", true)[0].Height;
                // Unchecking preview should shrink the form by exactly the tree's height, and
                // checking it again should restore the first height.
                preview.Checked = false;
                hiddenHeight = form.Height;
                preview.Checked = true;
                shownHeight = form.Height;
            });

            Assert.NotNull(shown);
            Assert.Equal(new[]
            {
                "id:1, file:S.h, parent:0, kind:Class, attributes:0",
                "id:2, file:S.cpp, parent:1, kind:Function, attributes:4",
            }, nodes);
            Assert.Equal(height - treeHeight, hiddenHeight);
            Assert.Equal(height, shownHeight);
        }

        [Fact]
        public void AWordWithoutDefinitionGivesAMessageAndNoDialog()
        {
            var ide = new Ide(_Workspace.Solution("1, 0, 1, 1, 'Widget', 0"));
            // The caret sits in "gadget", which has no code_items row, so the single form shown
            // must be something other than the rename dialog.
            ide.Open(_Workspace.Write("a.cpp", "Widget gadget;")).MoveCaret(1, 10);
            var shown = new System.Collections.Generic.List<Form>();

            ClickRename(ide, form => shown.Add(form));

            Assert.IsNotType<RenameForm>(shown.Single());
        }
    }
}
