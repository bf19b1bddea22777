/*
 * A dialog that starts from the word at the caret in the active document and puts that word in the
 * new-name box. It lists each code item with exactly that name from the Intellisenser's SQL Server
 * Compact database, one tree node per row showing id, file name, parent, kind and attributes. The
 * lookup runs in the constructor; if it finds nothing, the user is told and the form closes. The
 * preview checkbox hides or shows the result list and shrinks or grows the window by the list's
 * height.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EnvDTE;

namespace Highlighterr
{
    public partial class RenameForm : Form
    {
        private string _OrigString = String.Empty;
        private Intellisenser _Intellisenser = null;
        private Document _Document = null;
        private TextSelection _Selection = null;
        private int _OrigTVHeight = 0;

        public RenameForm(Intellisenser i, Document d)
        {
            InitializeComponent();
            _Intellisenser = i;
            _Document = d;

            // Moves the document's real selection one word left without extending, then extends it
            // one word right, so the word around the caret is selected. Trim drops whitespace that
            // the selection may include.
            _Selection = d.Selection;
            _Selection.WordLeft(false, 1);
            _Selection.WordRight(true, 1);
            _OrigString = _Selection.Text.Trim();
            NewNameTextBox.Text = _OrigString;
            FindDefinition();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Joins each code item with its file and kind rows and filters on the exact name, which is
        /// passed as a parameter. Columns are read by position, so the select list must stay in
        /// step with the Get calls: id and parent as 64-bit integers, kind as a 16-bit integer,
        /// attributes as a 32-bit integer.
        /// </summary>
        private void FindDefinition()
        {
            try
            {
                ResultsTreeView.Nodes.Clear();

                using SqlCeConnection conn = new SqlCeConnection(_Intellisenser.SDFConnectionString);
                conn.Open();

                using SqlCeCommand cmd = conn.CreateCommand();
                string sql = @"select 
                            code_items.id, 
                            code_items.parent_id, 
                            files.name, 
                            code_items.kind, 
                            code_item_kinds.name, 
                            code_items.attributes 
                        from code_items 
                            inner join files 
                                on code_items.file_id = files.id 
                            inner join code_item_kinds 
                                on code_items.kind = code_item_kinds.id 
                        where code_items.name=@name";
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@name", _OrigString);
                using SqlCeDataReader r = cmd.ExecuteReader();

                int ResultCount = 0;

                while (r.Read())
                {
                    long definitionId = r.GetInt64(0);
                    long parentId = r.GetInt64(1);
                    string filename = r.GetString(2);
                    short kind = r.GetInt16(3);
                    string kindName = r.GetString(4);
                    int attributes = r.GetInt32(5);

                    // Only the file name is shown; the directory is dropped.
                    string definitionFilename = Path.GetFileName(filename);

                    TreeNode node = new TreeNode(String.Format("id:{0}, file:{1}, parent:{2}, kind:{3}, attributes:{4}", definitionId, definitionFilename, parentId, kindName, attributes));
                    ResultsTreeView.Nodes.Add(node);

                    ResultCount++;
                }

                r.Close();
                r.Dispose();
                cmd.Dispose();
                conn.Close();
                conn.Dispose();

                // This Close runs during the constructor, before the form is shown, which is why
                // the caller checks IsDisposed.
                if (ResultCount == 0)
                {
                    MessageBox.Show("Definition not found for \"" + _OrigString + "\"!");
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening or querying the database is logged through the
                // Intellisenser. The tree keeps whatever rows were added before the failure, and
                // the form stays open.
                if (_Intellisenser != null)
                {
                    _Intellisenser.LogError(ex.ToString());
                }
            }
        }

        #region Event Handlers

        private void RenameOkButton_Click(object sender, EventArgs e)
        {
            
        }

        private void RenameCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SearchCommentsCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void SearchStringsCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unchecking saves the list's height and shrinks the form by that amount; checking adds
        /// the saved height back. Example: with a 257-pixel list, unchecking lowers Height by 257
        /// and checking raises it by 257. The box starts checked, so the first event is always an
        /// uncheck that sets the saved value.
        /// </summary>
        private void PreviewChangesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (PreviewChangesCheckBox.Checked)
            {
                ResultsTreeView.Visible = true;
                Height += _OrigTVHeight;
            }
            else
            {
                _OrigTVHeight = ResultsTreeView.Height;
                ResultsTreeView.Visible = false;
                Height -= ResultsTreeView.Height;
            }
        }

        #endregion

    }
}
