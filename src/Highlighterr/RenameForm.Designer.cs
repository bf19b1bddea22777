namespace Highlighterr
{
    partial class RenameForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.NewNameLabel = new System.Windows.Forms.Label();
            this.NewNameTextBox = new System.Windows.Forms.TextBox();
            this.RenameCancelButton = new System.Windows.Forms.Button();
            this.RenameOkButton = new System.Windows.Forms.Button();
            this.LocationTextBox = new System.Windows.Forms.TextBox();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.PreviewChangesCheckBox = new System.Windows.Forms.CheckBox();
            this.SearchCommentsCheckBox = new System.Windows.Forms.CheckBox();
            this.SearchStringsCheckBox = new System.Windows.Forms.CheckBox();
            this.ResultsTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // NewNameLabel
            // 
            this.NewNameLabel.AutoSize = true;
            this.NewNameLabel.Location = new System.Drawing.Point(12, 9);
            this.NewNameLabel.Name = "NewNameLabel";
            this.NewNameLabel.Size = new System.Drawing.Size(61, 13);
            this.NewNameLabel.TabIndex = 0;
            this.NewNameLabel.Text = "New name:";
            // 
            // NewNameTextBox
            // 
            this.NewNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.NewNameTextBox.Location = new System.Drawing.Point(12, 25);
            this.NewNameTextBox.Name = "NewNameTextBox";
            this.NewNameTextBox.Size = new System.Drawing.Size(414, 20);
            this.NewNameTextBox.TabIndex = 1;
            // 
            // RenameCancelButton
            // 
            this.RenameCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RenameCancelButton.Location = new System.Drawing.Point(340, 401);
            this.RenameCancelButton.Name = "RenameCancelButton";
            this.RenameCancelButton.Size = new System.Drawing.Size(86, 25);
            this.RenameCancelButton.TabIndex = 2;
            this.RenameCancelButton.Text = "Cancel";
            this.RenameCancelButton.UseVisualStyleBackColor = true;
            this.RenameCancelButton.Click += new System.EventHandler(this.RenameCancelButton_Click);
            // 
            // RenameOkButton
            // 
            this.RenameOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RenameOkButton.Enabled = false;
            this.RenameOkButton.Location = new System.Drawing.Point(248, 401);
            this.RenameOkButton.Name = "RenameOkButton";
            this.RenameOkButton.Size = new System.Drawing.Size(86, 25);
            this.RenameOkButton.TabIndex = 3;
            this.RenameOkButton.Text = "Ok";
            this.RenameOkButton.UseVisualStyleBackColor = true;
            this.RenameOkButton.Click += new System.EventHandler(this.RenameOkButton_Click);
            // 
            // LocationTextBox
            // 
            this.LocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LocationTextBox.Enabled = false;
            this.LocationTextBox.Location = new System.Drawing.Point(12, 69);
            this.LocationTextBox.Name = "LocationTextBox";
            this.LocationTextBox.Size = new System.Drawing.Size(414, 20);
            this.LocationTextBox.TabIndex = 5;
            // 
            // LocationLabel
            // 
            this.LocationLabel.AutoSize = true;
            this.LocationLabel.Location = new System.Drawing.Point(12, 53);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(51, 13);
            this.LocationLabel.TabIndex = 4;
            this.LocationLabel.Text = "Location:";
            // 
            // PreviewChangesCheckBox
            // 
            this.PreviewChangesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PreviewChangesCheckBox.AutoSize = true;
            this.PreviewChangesCheckBox.Checked = true;
            this.PreviewChangesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PreviewChangesCheckBox.Location = new System.Drawing.Point(270, 115);
            this.PreviewChangesCheckBox.Name = "PreviewChangesCheckBox";
            this.PreviewChangesCheckBox.Size = new System.Drawing.Size(156, 17);
            this.PreviewChangesCheckBox.TabIndex = 6;
            this.PreviewChangesCheckBox.Text = "Preview reference changes";
            this.PreviewChangesCheckBox.UseVisualStyleBackColor = true;
            this.PreviewChangesCheckBox.CheckedChanged += new System.EventHandler(this.PreviewChangesCheckBox_CheckedChanged);
            // 
            // SearchCommentsCheckBox
            // 
            this.SearchCommentsCheckBox.AutoSize = true;
            this.SearchCommentsCheckBox.Checked = true;
            this.SearchCommentsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SearchCommentsCheckBox.Location = new System.Drawing.Point(12, 95);
            this.SearchCommentsCheckBox.Name = "SearchCommentsCheckBox";
            this.SearchCommentsCheckBox.Size = new System.Drawing.Size(122, 17);
            this.SearchCommentsCheckBox.TabIndex = 7;
            this.SearchCommentsCheckBox.Text = "Search in comments";
            this.SearchCommentsCheckBox.UseVisualStyleBackColor = true;
            this.SearchCommentsCheckBox.CheckedChanged += new System.EventHandler(this.SearchCommentsCheckBox_CheckedChanged);
            // 
            // SearchStringsCheckBox
            // 
            this.SearchStringsCheckBox.AutoSize = true;
            this.SearchStringsCheckBox.Checked = true;
            this.SearchStringsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SearchStringsCheckBox.Location = new System.Drawing.Point(12, 115);
            this.SearchStringsCheckBox.Name = "SearchStringsCheckBox";
            this.SearchStringsCheckBox.Size = new System.Drawing.Size(104, 17);
            this.SearchStringsCheckBox.TabIndex = 8;
            this.SearchStringsCheckBox.Text = "Search in strings";
            this.SearchStringsCheckBox.UseVisualStyleBackColor = true;
            this.SearchStringsCheckBox.CheckedChanged += new System.EventHandler(this.SearchStringsCheckBox_CheckedChanged);
            // 
            // ResultsTreeView
            // 
            this.ResultsTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultsTreeView.Location = new System.Drawing.Point(12, 138);
            this.ResultsTreeView.Name = "ResultsTreeView";
            this.ResultsTreeView.Size = new System.Drawing.Size(414, 257);
            this.ResultsTreeView.TabIndex = 9;
            // 
            // RenameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 438);
            this.Controls.Add(this.ResultsTreeView);
            this.Controls.Add(this.SearchStringsCheckBox);
            this.Controls.Add(this.SearchCommentsCheckBox);
            this.Controls.Add(this.PreviewChangesCheckBox);
            this.Controls.Add(this.LocationTextBox);
            this.Controls.Add(this.LocationLabel);
            this.Controls.Add(this.RenameOkButton);
            this.Controls.Add(this.RenameCancelButton);
            this.Controls.Add(this.NewNameTextBox);
            this.Controls.Add(this.NewNameLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 219);
            this.Name = "RenameForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Highlighterr Rename";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label NewNameLabel;
        private System.Windows.Forms.TextBox NewNameTextBox;
        private System.Windows.Forms.Button RenameCancelButton;
        private System.Windows.Forms.Button RenameOkButton;
        private System.Windows.Forms.TextBox LocationTextBox;
        private System.Windows.Forms.Label LocationLabel;
        private System.Windows.Forms.CheckBox PreviewChangesCheckBox;
        private System.Windows.Forms.CheckBox SearchCommentsCheckBox;
        private System.Windows.Forms.CheckBox SearchStringsCheckBox;
        private System.Windows.Forms.TreeView ResultsTreeView;
    }
}
