namespace TELRAVIK.UpdateWizard.UpdateView
{
	partial class UpdateServiceWindow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateServiceWindow));
			this.installButton = new DevExpress.XtraEditors.SimpleButton();
			this.selectedItemStatusLabel = new DevExpress.XtraEditors.LabelControl();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.pictureBox_ni_logo = new System.Windows.Forms.PictureBox();
			this.savePDFDialog = new System.Windows.Forms.SaveFileDialog();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.usXtraGridPage = new TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl.UsXtraGridPage();
			this.usXtraProgressControl = new TELRAVIK.UpdateWizard.UpdateView.Controls.UsXtraProgressControl();
			this.usXtraNotificationControl = new TELRAVIK.UpdateWizard.UpdateView.Controls.UsXtraNotificationControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.fileBarSubItem = new DevExpress.XtraBars.BarSubItem();
			this.checkForUpdatesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.preferencesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.exitBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.editBarSubItem = new DevExpress.XtraBars.BarSubItem();
			this.exportListBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.selectAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.selectNoneBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.showHiddenUpdatesBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.helpBarSubItem = new DevExpress.XtraBars.BarSubItem();
			this.helpContentsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.privacyPolicyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.aboutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.driversAndUpdatesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ni_logo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// installButton
			// 
			this.installButton.Enabled = false;
			this.installButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.installButton.Location = new System.Drawing.Point(518, 14);
			this.installButton.MinimumSize = new System.Drawing.Size(75, 0);
			this.installButton.Name = "installButton";
			this.installButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.installButton.Size = new System.Drawing.Size(75, 23);
			this.installButton.TabIndex = 1;
			this.installButton.Text = "Install";
			this.installButton.Visible = false;
			this.installButton.Click += new System.EventHandler(this.installButton_Click);
			// 
			// selectedItemStatusLabel
			// 
			this.selectedItemStatusLabel.AllowHtmlString = true;
			this.selectedItemStatusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.selectedItemStatusLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.selectedItemStatusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.selectedItemStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectedItemStatusLabel.Location = new System.Drawing.Point(140, 14);
			this.selectedItemStatusLabel.MinimumSize = new System.Drawing.Size(0, 22);
			this.selectedItemStatusLabel.Name = "selectedItemStatusLabel";
			this.selectedItemStatusLabel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.selectedItemStatusLabel.Size = new System.Drawing.Size(372, 22);
			this.selectedItemStatusLabel.TabIndex = 10;
			// 
			// cancelButton
			// 
			this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cancelButton.Location = new System.Drawing.Point(599, 14);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
			this.cancelButton.MinimumSize = new System.Drawing.Size(75, 0);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// pictureBox_ni_logo
			// 
			this.pictureBox_ni_logo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox_ni_logo.Image = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.ni_logo;
			this.pictureBox_ni_logo.Location = new System.Drawing.Point(3, 3);
			this.pictureBox_ni_logo.Name = "pictureBox_ni_logo";
			this.tableLayoutPanel2.SetRowSpan(this.pictureBox_ni_logo, 3);
			this.pictureBox_ni_logo.Size = new System.Drawing.Size(131, 42);
			this.pictureBox_ni_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox_ni_logo.TabIndex = 1;
			this.pictureBox_ni_logo.TabStop = false;
			// 
			// savePDFDialog
			// 
			this.savePDFDialog.Filter = "PDF Document|*.pdf";
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.SkinName = "Blue";
			// 
			// panelControl1
			// 
			this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.tableLayoutPanel1);
			this.panelControl1.Location = new System.Drawing.Point(0, 27);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(684, 427);
			this.panelControl1.TabIndex = 20;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.usXtraGridPage, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.usXtraProgressControl, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.usXtraNotificationControl, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(684, 427);
			this.tableLayoutPanel1.TabIndex = 20;
			// 
			// usXtraGridPage
			// 
			this.usXtraGridPage.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.usXtraGridPage.Appearance.Options.UseBackColor = true;
			this.usXtraGridPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.usXtraGridPage.ListOfUpdatesVisible = true;
			this.usXtraGridPage.Location = new System.Drawing.Point(3, 234);
			this.usXtraGridPage.Name = "usXtraGridPage";
			this.usXtraGridPage.Size = new System.Drawing.Size(678, 190);
			this.usXtraGridPage.TabIndex = 0;
			// 
			// usXtraProgressControl
			// 
			this.usXtraProgressControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.usXtraProgressControl.Location = new System.Drawing.Point(3, 39);
			this.usXtraProgressControl.Name = "usXtraProgressControl";
			this.usXtraProgressControl.ProgressText = "[PROGRESS_TEXT]";
			this.usXtraProgressControl.Size = new System.Drawing.Size(678, 189);
			this.usXtraProgressControl.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.usXtraProgressControl.TabIndex = 1;
			// 
			// usXtraNotificationControl
			// 
			this.usXtraNotificationControl.AutoSize = true;
			this.usXtraNotificationControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.usXtraNotificationControl.Location = new System.Drawing.Point(3, 3);
			this.usXtraNotificationControl.MinimumSize = new System.Drawing.Size(0, 30);
			this.usXtraNotificationControl.Name = "usXtraNotificationControl";
			this.usXtraNotificationControl.OnButtonClick = null;
			this.usXtraNotificationControl.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.usXtraNotificationControl.Size = new System.Drawing.Size(678, 30);
			this.usXtraNotificationControl.TabIndex = 2;
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.fileBarSubItem,
			this.editBarSubItem,
			this.helpBarSubItem,
			this.helpContentsBarButtonItem,
			this.privacyPolicyBarButtonItem,
			this.aboutBarButtonItem,
			this.driversAndUpdatesBarButtonItem,
			this.exportListBarButtonItem,
			this.selectAllBarButtonItem,
			this.selectNoneBarButtonItem,
			this.showHiddenUpdatesBarCheckItem,
			this.checkForUpdatesBarButtonItem,
			this.preferencesBarButtonItem,
			this.exitBarButtonItem});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 15;
			this.barManager1.ShowFullMenus = true;
			// 
			// bar2
			// 
			this.bar2.BarName = "Main menu";
			this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.fileBarSubItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.editBarSubItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.helpBarSubItem)});
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Main menu";
			// 
			// fileBarSubItem
			// 
			this.fileBarSubItem.Caption = "File";
			this.fileBarSubItem.Id = 0;
			this.fileBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.checkForUpdatesBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.preferencesBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.exitBarButtonItem, true)});
			this.fileBarSubItem.Name = "fileBarSubItem";
			// 
			// checkForUpdatesBarButtonItem
			// 
			this.checkForUpdatesBarButtonItem.Caption = "Check for Updates";
			this.checkForUpdatesBarButtonItem.Id = 12;
			this.checkForUpdatesBarButtonItem.Name = "checkForUpdatesBarButtonItem";
			this.checkForUpdatesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.checkForUpdatesBarButtonItem_ItemClick);
			// 
			// preferencesBarButtonItem
			// 
			this.preferencesBarButtonItem.Caption = "Preferences...";
			this.preferencesBarButtonItem.Id = 13;
			this.preferencesBarButtonItem.Name = "preferencesBarButtonItem";
			this.preferencesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.preferencesBarButtonItem_ItemClick);
			// 
			// exitBarButtonItem
			// 
			this.exitBarButtonItem.Caption = "Exit";
			this.exitBarButtonItem.Id = 14;
			this.exitBarButtonItem.Name = "exitBarButtonItem";
			this.exitBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exitBarButtonItem_ItemClick);
			// 
			// editBarSubItem
			// 
			this.editBarSubItem.Caption = "Edit";
			this.editBarSubItem.Id = 1;
			this.editBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.exportListBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.selectAllBarButtonItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.selectNoneBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.showHiddenUpdatesBarCheckItem)});
			this.editBarSubItem.Name = "editBarSubItem";
			// 
			// exportListBarButtonItem
			// 
			this.exportListBarButtonItem.Caption = "Export Update List";
			this.exportListBarButtonItem.Id = 7;
			this.exportListBarButtonItem.Name = "exportListBarButtonItem";
			this.exportListBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportListBarButtonItem_ItemClick);
			// 
			// selectAllBarButtonItem
			// 
			this.selectAllBarButtonItem.Caption = "Select All";
			this.selectAllBarButtonItem.Id = 8;
			this.selectAllBarButtonItem.Name = "selectAllBarButtonItem";
			this.selectAllBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectAllBarButtonItem_ItemClick);
			// 
			// selectNoneBarButtonItem
			// 
			this.selectNoneBarButtonItem.Caption = "Select None";
			this.selectNoneBarButtonItem.Id = 9;
			this.selectNoneBarButtonItem.Name = "selectNoneBarButtonItem";
			this.selectNoneBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectNoneBarButtonItem_ItemClick);
			// 
			// showHiddenUpdatesBarCheckItem
			// 
			this.showHiddenUpdatesBarCheckItem.Caption = "Show Hidden Updates";
			this.showHiddenUpdatesBarCheckItem.Id = 11;
			this.showHiddenUpdatesBarCheckItem.Name = "showHiddenUpdatesBarCheckItem";
			this.showHiddenUpdatesBarCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.showHiddenUpdatesBarCheckItem_CheckedChanged);
			// 
			// helpBarSubItem
			// 
			this.helpBarSubItem.Caption = "Help";
			this.helpBarSubItem.Id = 2;
			this.helpBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.helpContentsBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.privacyPolicyBarButtonItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.aboutBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.driversAndUpdatesBarButtonItem)});
			this.helpBarSubItem.Name = "helpBarSubItem";
			// 
			// helpContentsBarButtonItem
			// 
			this.helpContentsBarButtonItem.Caption = "Contents";
			this.helpContentsBarButtonItem.Id = 3;
			this.helpContentsBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
			this.helpContentsBarButtonItem.Name = "helpContentsBarButtonItem";
			this.helpContentsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.helpContentsBarButtonItem_ItemClick);
			// 
			// privacyPolicyBarButtonItem
			// 
			this.privacyPolicyBarButtonItem.Caption = "Privacy Policy";
			this.privacyPolicyBarButtonItem.Id = 4;
			this.privacyPolicyBarButtonItem.Name = "privacyPolicyBarButtonItem";
			this.privacyPolicyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.privacyPolicyBarButtonItem_ItemClick);
			// 
			// aboutBarButtonItem
			// 
			this.aboutBarButtonItem.Caption = "About Update Service...";
			this.aboutBarButtonItem.Id = 5;
			this.aboutBarButtonItem.Name = "aboutBarButtonItem";
			this.aboutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.aboutBarButtonItem_ItemClick);
			// 
			// driversAndUpdatesBarButtonItem
			// 
			this.driversAndUpdatesBarButtonItem.Caption = "Drivers and Updates on updates.example";
			this.driversAndUpdatesBarButtonItem.Id = 6;
			this.driversAndUpdatesBarButtonItem.Name = "driversAndUpdatesBarButtonItem";
			this.driversAndUpdatesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.driversAndUpdatesBarButtonItem_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(684, 24);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 512);
			this.barDockControlBottom.Size = new System.Drawing.Size(684, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 488);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(684, 24);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 488);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.pictureBox_ni_logo, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.installButton, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.cancelButton, 3, 1);
			this.tableLayoutPanel2.Controls.Add(this.selectedItemStatusLabel, 1, 1);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 460);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(684, 52);
			this.tableLayoutPanel2.TabIndex = 25;
			// 
			// UpdateServiceWindow
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(684, 512);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(590, 459);
			this.Name = "UpdateServiceWindow";
			this.Text = "TELRAVIK Update Service";
			this.ResizeBegin += new System.EventHandler(this.UpdateServiceWindow_ResizeBegin);
			this.Shown += new System.EventHandler(this.UpdateServiceWindow_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpdateServiceWindow_FormClosed);
			this.ResizeEnd += new System.EventHandler(this.UpdateServiceWindow_ResizeEnd);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ni_logo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton installButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private System.Windows.Forms.SaveFileDialog savePDFDialog;
		private System.Windows.Forms.PictureBox pictureBox_ni_logo;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl selectedItemStatusLabel;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarSubItem fileBarSubItem;
		private DevExpress.XtraBars.BarSubItem editBarSubItem;
		private DevExpress.XtraBars.BarSubItem helpBarSubItem;
		private DevExpress.XtraBars.BarButtonItem helpContentsBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem privacyPolicyBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem aboutBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem driversAndUpdatesBarButtonItem;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem checkForUpdatesBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem preferencesBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem exitBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem exportListBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem selectAllBarButtonItem;
		private DevExpress.XtraBars.BarButtonItem selectNoneBarButtonItem;
		private DevExpress.XtraBars.BarCheckItem showHiddenUpdatesBarCheckItem;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl.UsXtraGridPage usXtraGridPage;
		private TELRAVIK.UpdateWizard.UpdateView.Controls.UsXtraProgressControl usXtraProgressControl;
		private TELRAVIK.UpdateWizard.UpdateView.Controls.UsXtraNotificationControl usXtraNotificationControl;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	}
}
