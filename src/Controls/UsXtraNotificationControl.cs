/*
 * Shows one banner row: a title label with an icon, and an action button on the right. Three calls
 * fill it. A Notification sets the text and a severity icon. A UserNotificationType sets the text,
 * button caption, border and colour. DisplayErrorMessage shows a message with the button hidden.
 * The caller sets OnButtonClick, and the button forwards each click to it, passing this control.
 * Each call overwrites only what it touches, so state such as a hidden button or a back colour can
 * carry over from an earlier call.
 */
namespace TELRAVIK.UpdateWizard.UpdateView.Controls
{
    using DevExpress.XtraEditors;
    using TELRAVIK.UpdateWizard.Common;
    using TELRAVIK.UpdateWizard.UpdatePresentation;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UsXtraNotificationControl : XtraUserControl, IView, IUserNotificationView
    {
        private IContainer components;
        private PanelControl panelControl2;
        private SimpleButton actionButton;
        private LabelControl titleLabelControl;
        /// <summary>
        /// Callback invoked by the action button. It stays null until OnButtonClick is set, and
        /// until then clicks do nothing.
        /// </summary>
        private TELRAVIK.UpdateWizard.UpdatePresentation.UserNotificationClick raiseClickDelegate;

        public UsXtraNotificationControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs the designer setup through this() before filling the label, because
        /// SetNotificationToDisplay needs titleLabelControl to exist.
        /// </summary>
        public UsXtraNotificationControl(Notification notification)
            : this()
        {
            this.SetNotificationToDisplay(notification);
        }

        private void actionButton_Click(object sender, EventArgs e)
        {
            if (this.raiseClickDelegate != null)
            {
                this.raiseClickDelegate(this);
            }
        }

        public void DisplayErrorMessage(string message, NotificationSeverity severity)
        {
            this.titleLabelControl.Appearance.Image = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.Warning;

            // HTML strings are enabled on the label, so tags in message are rendered as
            // formatting.
            titleLabelControl.Text = message;

            this.actionButton.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is docked to the top and the button panel to the right. With AutoSize on and a
        /// 30-pixel minimum height, the control can grow vertically as the label wraps longer text.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.titleLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            base.SuspendLayout();
            //
            // panelControl2
            //
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.AutoSize = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.actionButton);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl2.Location = new System.Drawing.Point(281, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new System.Windows.Forms.Padding(4);
            this.panelControl2.Size = new System.Drawing.Size(83, 30);
            this.panelControl2.TabIndex = 1;
            //
            // actionButton
            //
            this.actionButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.actionButton.Location = new System.Drawing.Point(4, 4);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(75, 22);
            this.actionButton.TabIndex = 0;
            this.actionButton.Text = "Details";
            this.actionButton.Click += new System.EventHandler(this.actionButton_Click);
            //
            // titleLabelControl
            //
            this.titleLabelControl.AllowHtmlString = true;
            this.titleLabelControl.Appearance.Image = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.WarningIcon;
            this.titleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.titleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleLabelControl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.titleLabelControl.Location = new System.Drawing.Point(0, 0);
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.Padding = new System.Windows.Forms.Padding(10, 4, 0, 4);
            this.titleLabelControl.Size = new System.Drawing.Size(281, 28);
            this.titleLabelControl.TabIndex = 2;
            this.titleLabelControl.Text = "<b>Warning: </b> This is a sample notifications.";
            //
            // UsXtraNotificationControl
            //
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            base.Controls.Add(this.titleLabelControl);
            base.Controls.Add(this.panelControl2);
            this.MinimumSize = new Size(0, 30);            
            base.Name = "UsXtraNotificationControl";
            base.Size = new System.Drawing.Size(364, 30);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void SetNotificationToDisplay(Notification notification)
        {
            this.titleLabelControl.Text = ResourceUtils.GetNotificationTitle(notification);
            // Alert, Suspect and Bulletin share one icon, and Urgent shares its icon with
            // UpdateAdvisory. Any other value clears the image, so a reused control does not keep
            // the previous notification's icon.
            switch (notification.Severity)
            {
                case NotificationSeverity.Alert:
                case NotificationSeverity.Suspect:
                case NotificationSeverity.Bulletin:
                    this.titleLabelControl.Appearance.Image = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.AlertIcon;
                    return;

                case NotificationSeverity.Critical:
                    this.titleLabelControl.Appearance.Image = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.CriticalIcon;
                    return;

                case NotificationSeverity.Urgent:
                case NotificationSeverity.UpdateAdvisory:
                    this.titleLabelControl.Appearance.Image = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.Urgent;
                    return;

                case NotificationSeverity.Security:
                    this.titleLabelControl.Appearance.Image = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.LockIcon;
                    return;

                case NotificationSeverity.FYI:
                    this.titleLabelControl.Appearance.Image = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.WarningIcon;
                    return;
                default:
                    this.titleLabelControl.Appearance.Image = null;
                    return;
            }
        }

        public void SetNotificationToDisplay(TELRAVIK.UpdateWizard.Common.UserNotificationType type)
        {
            BorderStyle = BorderStyle.FixedSingle;
            // DisplayErrorMessage hides the button; every banner of this kind shows it again.
            this.actionButton.Visible = true;
            // A type not listed here leaves the label and button text from the previous call,
            // though the border and button visibility were already changed above.
            switch (type)
            {
                case UserNotificationType.SelfUpdateOptional:
                    this.titleLabelControl.Text = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UserNotification_SelfUpdateOptional;
                    this.actionButton.Text = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UserNotification_Button_Update;
                    BackColor = Color.AliceBlue;
                    return;

                case UserNotificationType.SelfUpdateRequired:
                    this.titleLabelControl.Text = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UserNotification_SelfUpdateRequired;
                    this.actionButton.Text = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UserNotification_Button_Update;
                    BackColor = Color.AliceBlue;
                    return;

                case UserNotificationType.NetworkFailure:
                    this.titleLabelControl.Text = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UserNotification_NetworkError;
                    this.actionButton.Text = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UserNotification_Button_TryAgain;
                    BackColor = global::NationalInstruments.AST.NIColors.Beer30_10;
                    return;

                // RebootRequired sets no back colour, so the banner keeps whatever colour an
                // earlier call set.
                case UserNotificationType.RebootRequired:
                    this.titleLabelControl.Text = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UserNotification_RebootRequired;
                    this.actionButton.Text = global::TELRAVIK.UpdateWizard.UpdateView.Properties.Resources.UserNotification_Button_Reboot;
                    return;
            }
        }

        /// <summary>
        /// Reads or replaces the single stored callback. Assigning replaces the previous delegate
        /// rather than adding to it, unlike an event subscription.
        /// </summary>
        public TELRAVIK.UpdateWizard.UpdatePresentation.UserNotificationClick OnButtonClick
        {
            get
            {
                return this.raiseClickDelegate;
            }
            set
            {
                this.raiseClickDelegate = value;
            }
        }
    }
}
