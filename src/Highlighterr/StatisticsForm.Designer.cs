namespace Highlighterr
{
    partial class StatisticsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SDFLabel = new System.Windows.Forms.Label();
            this.WordsParsedLabel = new System.Windows.Forms.Label();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.AutoRefreshCheckBox = new System.Windows.Forms.CheckBox();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.ErrorLogLabel = new System.Windows.Forms.Label();
            this.ErrorLogTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // SDFLabel
            // 
            this.SDFLabel.AutoSize = true;
            this.SDFLabel.Location = new System.Drawing.Point(12, 9);
            this.SDFLabel.Name = "SDFLabel";
            this.SDFLabel.Size = new System.Drawing.Size(31, 13);
            this.SDFLabel.TabIndex = 0;
            this.SDFLabel.Text = "SDF:";
            // 
            // WordsParsedLabel
            // 
            this.WordsParsedLabel.AutoSize = true;
            this.WordsParsedLabel.Location = new System.Drawing.Point(12, 28);
            this.WordsParsedLabel.Name = "WordsParsedLabel";
            this.WordsParsedLabel.Size = new System.Drawing.Size(76, 13);
            this.WordsParsedLabel.TabIndex = 1;
            this.WordsParsedLabel.Text = "Words parsed:";
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Enabled = true;
            this.UpdateTimer.Interval = 500;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // AutoRefreshCheckBox
            // 
            this.AutoRefreshCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AutoRefreshCheckBox.AutoSize = true;
            this.AutoRefreshCheckBox.Checked = true;
            this.AutoRefreshCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutoRefreshCheckBox.Location = new System.Drawing.Point(271, 8);
            this.AutoRefreshCheckBox.Name = "AutoRefreshCheckBox";
            this.AutoRefreshCheckBox.Size = new System.Drawing.Size(83, 17);
            this.AutoRefreshCheckBox.TabIndex = 2;
            this.AutoRefreshCheckBox.Text = "Auto-refresh";
            this.AutoRefreshCheckBox.UseVisualStyleBackColor = true;
            this.AutoRefreshCheckBox.CheckedChanged += new System.EventHandler(this.AutoRefreshCheckBox_CheckedChanged);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RefreshButton.Location = new System.Drawing.Point(271, 28);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(75, 23);
            this.RefreshButton.TabIndex = 3;
            this.RefreshButton.Text = "Refresh";
            this.RefreshButton.UseVisualStyleBackColor = true;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // VersionLabel
            // 
            this.VersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(315, 236);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(31, 13);
            this.VersionLabel.TabIndex = 4;
            this.VersionLabel.Text = "v.1.8";
            // 
            // ErrorLogLabel
            // 
            this.ErrorLogLabel.AutoSize = true;
            this.ErrorLogLabel.Location = new System.Drawing.Point(12, 53);
            this.ErrorLogLabel.Name = "ErrorLogLabel";
            this.ErrorLogLabel.Size = new System.Drawing.Size(49, 13);
            this.ErrorLogLabel.TabIndex = 6;
            this.ErrorLogLabel.Text = "Error log:";
            // 
            // ErrorLogTextBox
            // 
            this.ErrorLogTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorLogTextBox.Location = new System.Drawing.Point(15, 70);
            this.ErrorLogTextBox.Multiline = true;
            this.ErrorLogTextBox.Name = "ErrorLogTextBox";
            this.ErrorLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ErrorLogTextBox.Size = new System.Drawing.Size(331, 163);
            this.ErrorLogTextBox.TabIndex = 7;
            // 
            // StatisticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 254);
            this.Controls.Add(this.ErrorLogTextBox);
            this.Controls.Add(this.ErrorLogLabel);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.RefreshButton);
            this.Controls.Add(this.AutoRefreshCheckBox);
            this.Controls.Add(this.WordsParsedLabel);
            this.Controls.Add(this.SDFLabel);
            this.MaximizeBox = false;
            this.Name = "StatisticsForm";
            this.ShowIcon = false;
            this.Text = "Highlighterr Statistics";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StatisticsForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label SDFLabel;
        private System.Windows.Forms.Label WordsParsedLabel;
        private System.Windows.Forms.Timer UpdateTimer;
        private System.Windows.Forms.CheckBox AutoRefreshCheckBox;
        private System.Windows.Forms.Button RefreshButton;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Label ErrorLogLabel;
        private System.Windows.Forms.TextBox ErrorLogTextBox;
    }
}
