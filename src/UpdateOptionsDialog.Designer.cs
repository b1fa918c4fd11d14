namespace TELRAVIK.UpdateWizard.UpdateView
{
    partial class UpdateOptionsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateOptionsDialog));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.helpButton = new DevExpress.XtraEditors.SimpleButton();
            this.optionsSystemTabPage = new System.Windows.Forms.TabPage();
            this.optionsSystemOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.optionsEnableUpdateServiceCheckBox = new System.Windows.Forms.CheckBox();
            this.optionsUserTabPage = new System.Windows.Forms.TabPage();
            this.generalGroup = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.optionsCriticalUpdatesLabel = new System.Windows.Forms.Label();
            this.updateActionsDropDown = new System.Windows.Forms.ComboBox();
            this.optionsCheckForUpdatesLabel = new System.Windows.Forms.Label();
            this.dayDropDown = new System.Windows.Forms.ComboBox();
            this.hourDropDown = new System.Windows.Forms.ComboBox();
            this.optionsAtLabel = new System.Windows.Forms.Label();
            this.optionsEnableScheduledChecking = new System.Windows.Forms.CheckBox();
            this.optionsTabControl = new System.Windows.Forms.TabControl();
            this.optionsSystemTabPage.SuspendLayout();
            this.optionsSystemOptionsGroupBox.SuspendLayout();
            this.optionsUserTabPage.SuspendLayout();
            this.generalGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.optionsTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(267, 174);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(348, 174);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton.Location = new System.Drawing.Point(12, 174);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.TabIndex = 3;
            this.helpButton.Text = "Help";
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // optionsSystemTabPage
            // 
            this.optionsSystemTabPage.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.optionsSystemTabPage.Controls.Add(this.optionsSystemOptionsGroupBox);
            this.optionsSystemTabPage.Location = new System.Drawing.Point(4, 22);
            this.optionsSystemTabPage.Name = "optionsSystemTabPage";
            this.optionsSystemTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.optionsSystemTabPage.Size = new System.Drawing.Size(403, 125);
            this.optionsSystemTabPage.TabIndex = 1;
            this.optionsSystemTabPage.Text = "System";
            this.optionsSystemTabPage.UseVisualStyleBackColor = true;
            // 
            // optionsSystemOptionsGroupBox
            // 
            this.optionsSystemOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsSystemOptionsGroupBox.Controls.Add(this.optionsEnableUpdateServiceCheckBox);
            this.optionsSystemOptionsGroupBox.ForeColor = System.Drawing.Color.Black;
            this.optionsSystemOptionsGroupBox.Location = new System.Drawing.Point(6, 6);
            this.optionsSystemOptionsGroupBox.Name = "optionsSystemOptionsGroupBox";
            this.optionsSystemOptionsGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.optionsSystemOptionsGroupBox.Size = new System.Drawing.Size(395, 72);
            this.optionsSystemOptionsGroupBox.TabIndex = 5;
            this.optionsSystemOptionsGroupBox.TabStop = false;
            this.optionsSystemOptionsGroupBox.Text = "System changes affect all users on this computer";
            // 
            // optionsEnableUpdateServiceCheckBox
            // 
            this.optionsEnableUpdateServiceCheckBox.AutoSize = true;
            this.optionsEnableUpdateServiceCheckBox.Location = new System.Drawing.Point(8, 21);
            this.optionsEnableUpdateServiceCheckBox.Name = "optionsEnableUpdateServiceCheckBox";
            this.optionsEnableUpdateServiceCheckBox.Size = new System.Drawing.Size(195, 17);
            this.optionsEnableUpdateServiceCheckBox.TabIndex = 3;
            this.optionsEnableUpdateServiceCheckBox.Text = "Enable Update Service for All Users";
            this.optionsEnableUpdateServiceCheckBox.UseVisualStyleBackColor = true;
            this.optionsEnableUpdateServiceCheckBox.CheckedChanged += new System.EventHandler(this.enableUpdateServiceCheckBox_CheckedChanged);
            // 
            // optionsUserTabPage
            // 
            this.optionsUserTabPage.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.optionsUserTabPage.Controls.Add(this.generalGroup);
            this.optionsUserTabPage.Location = new System.Drawing.Point(4, 22);
            this.optionsUserTabPage.Name = "optionsUserTabPage";
            this.optionsUserTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.optionsUserTabPage.Size = new System.Drawing.Size(403, 125);
            this.optionsUserTabPage.TabIndex = 0;
            this.optionsUserTabPage.Text = "General";
            this.optionsUserTabPage.UseVisualStyleBackColor = true;
            // 
            // generalGroup
            // 
            this.generalGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.generalGroup.Controls.Add(this.tableLayoutPanel1);
            this.generalGroup.Controls.Add(this.optionsEnableScheduledChecking);
            this.generalGroup.Location = new System.Drawing.Point(6, 6);
            this.generalGroup.Name = "generalGroup";
            this.generalGroup.Padding = new System.Windows.Forms.Padding(5);
            this.generalGroup.Size = new System.Drawing.Size(391, 113);
            this.generalGroup.TabIndex = 3;
            this.generalGroup.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.optionsCriticalUpdatesLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.updateActionsDropDown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.optionsCheckForUpdatesLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dayDropDown, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.hourDropDown, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.optionsAtLabel, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(381, 83);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // optionsCriticalUpdatesLabel
            // 
            this.optionsCriticalUpdatesLabel.AutoSize = true;
            this.optionsCriticalUpdatesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsCriticalUpdatesLabel.ForeColor = System.Drawing.Color.Black;
            this.optionsCriticalUpdatesLabel.Location = new System.Drawing.Point(3, 54);
            this.optionsCriticalUpdatesLabel.Name = "optionsCriticalUpdatesLabel";
            this.optionsCriticalUpdatesLabel.Size = new System.Drawing.Size(129, 29);
            this.optionsCriticalUpdatesLabel.TabIndex = 3;
            this.optionsCriticalUpdatesLabel.Text = "Types of updates to find:";
            this.optionsCriticalUpdatesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // updateActionsDropDown
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.updateActionsDropDown, 3);
            this.updateActionsDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.updateActionsDropDown.FormattingEnabled = true;
            this.updateActionsDropDown.Location = new System.Drawing.Point(138, 57);
            this.updateActionsDropDown.Name = "updateActionsDropDown";
            this.updateActionsDropDown.Size = new System.Drawing.Size(240, 21);
            this.updateActionsDropDown.TabIndex = 3;
            this.updateActionsDropDown.SelectedIndexChanged += new System.EventHandler(this.updateActionsDropDown_SelectedIndexChanged);
            // 
            // optionsCheckForUpdatesLabel
            // 
            this.optionsCheckForUpdatesLabel.AutoSize = true;
            this.optionsCheckForUpdatesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsCheckForUpdatesLabel.ForeColor = System.Drawing.Color.Black;
            this.optionsCheckForUpdatesLabel.Location = new System.Drawing.Point(3, 0);
            this.optionsCheckForUpdatesLabel.Name = "optionsCheckForUpdatesLabel";
            this.optionsCheckForUpdatesLabel.Size = new System.Drawing.Size(129, 27);
            this.optionsCheckForUpdatesLabel.TabIndex = 1;
            this.optionsCheckForUpdatesLabel.Text = "Check for updates:";
            this.optionsCheckForUpdatesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dayDropDown
            // 
            this.dayDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.dayDropDown, 2);
            this.dayDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayDropDown.FormattingEnabled = true;
            this.dayDropDown.Location = new System.Drawing.Point(138, 3);
            this.dayDropDown.Name = "dayDropDown";
            this.dayDropDown.Size = new System.Drawing.Size(117, 21);
            this.dayDropDown.TabIndex = 1;
            this.dayDropDown.SelectedIndexChanged += new System.EventHandler(this.dayDropDown_SelectedIndexChanged);
            // 
            // hourDropDown
            // 
            this.hourDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.hourDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hourDropDown.FormattingEnabled = true;
            this.hourDropDown.Location = new System.Drawing.Point(161, 30);
            this.hourDropDown.Name = "hourDropDown";
            this.hourDropDown.Size = new System.Drawing.Size(94, 21);
            this.hourDropDown.TabIndex = 2;
            this.hourDropDown.SelectedIndexChanged += new System.EventHandler(this.hourDropDown_SelectedIndexChanged);
            // 
            // optionsAtLabel
            // 
            this.optionsAtLabel.AutoSize = true;
            this.optionsAtLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsAtLabel.ForeColor = System.Drawing.Color.Black;
            this.optionsAtLabel.Location = new System.Drawing.Point(138, 27);
            this.optionsAtLabel.Name = "optionsAtLabel";
            this.optionsAtLabel.Size = new System.Drawing.Size(17, 27);
            this.optionsAtLabel.TabIndex = 1;
            this.optionsAtLabel.Text = "at";
            this.optionsAtLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // optionsEnableScheduledChecking
            // 
            this.optionsEnableScheduledChecking.AutoSize = true;
            this.optionsEnableScheduledChecking.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.optionsEnableScheduledChecking.ForeColor = System.Drawing.Color.Black;
            this.optionsEnableScheduledChecking.Location = new System.Drawing.Point(11, -1);
            this.optionsEnableScheduledChecking.Name = "optionsEnableScheduledChecking";
            this.optionsEnableScheduledChecking.Size = new System.Drawing.Size(144, 17);
            this.optionsEnableScheduledChecking.TabIndex = 0;
            this.optionsEnableScheduledChecking.Text = "Enable Periodic Checking";
            this.optionsEnableScheduledChecking.UseVisualStyleBackColor = false;
            this.optionsEnableScheduledChecking.CheckedChanged += new System.EventHandler(this.enableScheduledChecking_CheckedChanged);
            // 
            // optionsTabControl
            // 
            this.optionsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsTabControl.Controls.Add(this.optionsUserTabPage);
            this.optionsTabControl.Controls.Add(this.optionsSystemTabPage);
            this.optionsTabControl.Location = new System.Drawing.Point(12, 12);
            this.optionsTabControl.Name = "optionsTabControl";
            this.optionsTabControl.SelectedIndex = 0;
            this.optionsTabControl.Size = new System.Drawing.Size(411, 151);
            this.optionsTabControl.TabIndex = 5;
            // 
            // UpdateOptionsDialog
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 206);
            this.Controls.Add(this.optionsTabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Update Service Preferences";
            this.Load += new System.EventHandler(this.UpdateOptionsDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.helpButton_Click);
            this.optionsSystemTabPage.ResumeLayout(false);
            this.optionsSystemOptionsGroupBox.ResumeLayout(false);
            this.optionsSystemOptionsGroupBox.PerformLayout();
            this.optionsUserTabPage.ResumeLayout(false);
            this.generalGroup.ResumeLayout(false);
            this.generalGroup.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.optionsTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton helpButton;
        private System.Windows.Forms.TabPage optionsSystemTabPage;
        private System.Windows.Forms.TabPage optionsUserTabPage;
        private System.Windows.Forms.GroupBox generalGroup;
        private System.Windows.Forms.ComboBox updateActionsDropDown;
        private System.Windows.Forms.Label optionsCriticalUpdatesLabel;
        private System.Windows.Forms.ComboBox hourDropDown;
        private System.Windows.Forms.ComboBox dayDropDown;
        private System.Windows.Forms.Label optionsAtLabel;
        private System.Windows.Forms.Label optionsCheckForUpdatesLabel;
        private System.Windows.Forms.CheckBox optionsEnableScheduledChecking;
        private System.Windows.Forms.TabControl optionsTabControl;
        private System.Windows.Forms.CheckBox optionsEnableUpdateServiceCheckBox;
        private System.Windows.Forms.GroupBox optionsSystemOptionsGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
