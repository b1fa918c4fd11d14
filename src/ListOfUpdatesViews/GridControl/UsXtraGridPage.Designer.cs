namespace TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl
{
    partial class UsXtraGridPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.listViewLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.usXtraNoUpdatesFoundControl1 = new UsXtraNoUpdatesFoundControl();
            this.usXtraUpdateDescription1 = new UsXtraUpdateDescription();
            this.usXtraGridView1 = new UsXtraGridView();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.noUpdatesLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noUpdatesLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.BackColor = System.Drawing.Color.White;
            this.layoutControl1.Controls.Add(this.usXtraNoUpdatesFoundControl1);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.usXtraGridView1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(649, 735);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.AliceBlue;
            this.panelControl1.Appearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Controls.Add(this.usXtraUpdateDescription1);
            this.panelControl1.Location = new System.Drawing.Point(5, 478);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(639, 227);
            this.panelControl1.TabIndex = 11;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceGroup.BackColor = System.Drawing.Color.White;
            this.layoutControlGroup1.AppearanceGroup.BorderColor = System.Drawing.Color.White;
            this.layoutControlGroup1.AppearanceGroup.Options.UseBackColor = true;
            this.layoutControlGroup1.AppearanceGroup.Options.UseBorderColor = true;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.listViewLayoutControlGroup,
            this.noUpdatesLayoutControlItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(649, 735);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // listViewLayoutControlGroup
            // 
            this.listViewLayoutControlGroup.CustomizationFormText = "listViewLayoutControlGroup";
            this.listViewLayoutControlGroup.GroupBordersVisible = false;
            this.listViewLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem7,
            this.emptySpaceItem4});
            this.listViewLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.listViewLayoutControlGroup.Name = "listViewLayoutControlGroup";
            this.listViewLayoutControlGroup.OptionsItemText.TextToControlDistance = 5;
            this.listViewLayoutControlGroup.Size = new System.Drawing.Size(649, 705);
            this.listViewLayoutControlGroup.Text = "listViewLayoutControlGroup";
            this.listViewLayoutControlGroup.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 473);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 5);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 5);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(649, 5);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // usXtraNoUpdatesFoundControl1
            // 
            this.usXtraNoUpdatesFoundControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.usXtraNoUpdatesFoundControl1.Appearance.Options.UseBackColor = true;
            this.usXtraNoUpdatesFoundControl1.Location = new System.Drawing.Point(5, 710);
            this.usXtraNoUpdatesFoundControl1.Name = "usXtraNoUpdatesFoundControl1";
            this.usXtraNoUpdatesFoundControl1.Size = new System.Drawing.Size(639, 20);
            this.usXtraNoUpdatesFoundControl1.TabIndex = 12;
            // 
            // usXtraUpdateDescription1
            // 
            this.usXtraUpdateDescription1.AutoScroll = true;
            this.usXtraUpdateDescription1.AutoSize = true;
            this.usXtraUpdateDescription1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usXtraUpdateDescription1.Location = new System.Drawing.Point(2, 2);
            this.usXtraUpdateDescription1.LookAndFeel.SkinName = "Blue";
            this.usXtraUpdateDescription1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.usXtraUpdateDescription1.Name = "usXtraUpdateDescription1";
            this.usXtraUpdateDescription1.Padding = new System.Windows.Forms.Padding(5);
            this.usXtraUpdateDescription1.Size = new System.Drawing.Size(635, 223);
            this.usXtraUpdateDescription1.TabIndex = 0;
            // 
            // usXtraGridView1
            // 
            this.usXtraGridView1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.usXtraGridView1.Appearance.Options.UseBackColor = true;
            this.usXtraGridView1.Location = new System.Drawing.Point(5, 5);
            this.usXtraGridView1.Name = "usXtraGridView1";
            this.usXtraGridView1.ParentPage = null;
            this.usXtraGridView1.Size = new System.Drawing.Size(639, 468);
            this.usXtraGridView1.TabIndex = 0;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.usXtraGridView1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(649, 473);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.AppearanceItemCaption.BackColor = System.Drawing.Color.White;
            this.layoutControlItem7.AppearanceItemCaption.Options.UseBackColor = true;
            this.layoutControlItem7.Control = this.panelControl1;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 478);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            this.layoutControlItem7.Size = new System.Drawing.Size(649, 227);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // noUpdatesLayoutControlItem
            // 
            this.noUpdatesLayoutControlItem.Control = this.usXtraNoUpdatesFoundControl1;
            this.noUpdatesLayoutControlItem.CustomizationFormText = "noUpdatesLayoutControlItem";
            this.noUpdatesLayoutControlItem.Location = new System.Drawing.Point(0, 705);
            this.noUpdatesLayoutControlItem.Name = "noUpdatesLayoutControlItem";
            this.noUpdatesLayoutControlItem.Size = new System.Drawing.Size(649, 30);
            this.noUpdatesLayoutControlItem.Text = "noUpdatesLayoutControlItem";
            this.noUpdatesLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.noUpdatesLayoutControlItem.TextToControlDistance = 0;
            this.noUpdatesLayoutControlItem.TextVisible = false;
            // 
            // UsXtraGridPage
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "UsXtraGridPage";
            this.Size = new System.Drawing.Size(649, 735);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noUpdatesLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private UsXtraGridView usXtraGridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup listViewLayoutControlGroup;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private UsXtraUpdateDescription usXtraUpdateDescription1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private UsXtraNoUpdatesFoundControl usXtraNoUpdatesFoundControl1;
        private DevExpress.XtraLayout.LayoutControlItem noUpdatesLayoutControlItem;
    }
}
