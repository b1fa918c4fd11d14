/*
 * Shows an error page with a warning icon, a bold title, a description that can carry one
 * clickable support link, and a second link that opens a fixed URL. The constructor gets a
 * presenter from the StructureMap container and registers this page as its view before it builds
 * the controls. SetError builds resource keys from the error type's name, falls back to the
 * unknown-error texts, and places the link over the text that fills the "{0}" slot. Each link
 * click gets its launcher from the container at the moment of the click.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using StructureMap;

using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    [Pluggable("Default")]
    public class ErrorPage : UpdateServicePageBase,
        IErrorPageView
    {
        /// <summary>
        /// Resolved once in the constructor; the Presenter property casts it to the base presenter
        /// type, so that cast throws InvalidCastException if the resolved type does not derive from
        /// it.
        /// </summary>
        private IErrorPagePresenter presenter;

        private IContainer components;
        private Label errorTitleLabel;
        private PictureBox warningPictureBox;
        private LinkLabel visitDriversAndUpdatesLinkLabel;
        private LinkLabel errorDescriptionLinkLabel;

        /// <summary>
        /// Reads the same resource set as the typed Resources class, but by key string, so SetError
        /// can build keys at run time.
        /// </summary>
        static ResourceManager manager =
            new ResourceManager("TELRAVIK.UpdateWizard.UpdateView.Properties.Resources", Assembly.GetExecutingAssembly());

        public ErrorPage()
        {
            presenter = ObjectFactory.GetInstance<IErrorPagePresenter>();
            presenter.View = this;

            InitializeComponent();

            Bitmap bitmap = Resources.Warning;
            // Treats the colour at pixel (1,1) as background, so every pixel of that colour
            // becomes transparent; this replaces the image set in InitializeComponent.
            bitmap.MakeTransparent(bitmap.GetPixel(1, 1));
            warningPictureBox.Image = bitmap;
        }

        public void SetError(ErrorType type)
        {
            // For an enum value named N, the keys are "Error_N_Title" and "Error_N_Description";
            // GetString returns null for a missing key.
            string error = manager.GetString(string.Format("Error_{0}_Title", type));
            string desc = manager.GetString(string.Format("Error_{0}_Description", type));
            // If either key is missing, both texts are replaced, so the title and the description
            // always come from the same pair.
            if (error == null || desc == null)
            {
                error = Resources.Error_Unknown_Title;
                desc = Resources.Error_Unknown_Description;
            }

            errorTitleLabel.Text = error;

            if (desc.Contains("{0}"))
            {
                // The link starts at the index of "{0}" and spans the inserted text; for example,
                // "Call {0} now." with a 7-character link text gives LinkArea(5, 7), which covers
                // exactly the substituted characters.
                errorDescriptionLinkLabel.LinkArea = new LinkArea(desc.IndexOf("{0}"), Resources.ErrorContactSupportLinkText.Length);
                errorDescriptionLinkLabel.Text = string.Format(desc, Resources.ErrorContactSupportLinkText);
            }
            else
            {
                // An empty area leaves no part of the text clickable.
                errorDescriptionLinkLabel.LinkArea = new LinkArea(0, 0);
                errorDescriptionLinkLabel.Text = desc;
            }
        }

        private void visitDriversAndUpdatesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IUrlLauncher launcher = ObjectFactory.GetInstance<IUrlLauncher>();
            launcher.LaunchUrl(Resources.DriversAndUpdatesUrl);
        }

        public override UpdateServicePagePresenterBase Presenter
        {
            get { return (UpdateServicePagePresenterBase)presenter; }
        }

        private void errorDescriptionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IHelpLauncher launcher = ObjectFactory.GetInstance<IHelpLauncher>();
            launcher.LaunchHelp(this, "Technical_Support_Resources.html");
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped;
            // base.Dispose still disposes the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            errorTitleLabel = new Label();
            warningPictureBox = new PictureBox();
            visitDriversAndUpdatesLinkLabel = new LinkLabel();
            errorDescriptionLinkLabel = new LinkLabel();
            ((ISupportInitialize)warningPictureBox).BeginInit();
            SuspendLayout();

            errorTitleLabel.AutoSize = true;
            errorTitleLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            errorTitleLabel.ForeColor = Color.Black;
            errorTitleLabel.Location = new Point(54, 23);
            errorTitleLabel.Name = "errorTitleLabel";
            errorTitleLabel.Size = new Size(0, 13);
            errorTitleLabel.TabIndex = 0;

            warningPictureBox.Image = Resources.Warning;
            warningPictureBox.Location = new Point(16, 13);
            warningPictureBox.Name = "warningPictureBox";
            warningPictureBox.Size = new Size(32, 32);
            warningPictureBox.TabIndex = 3;
            warningPictureBox.TabStop = false;

            visitDriversAndUpdatesLinkLabel.ActiveLinkColor = Color.DarkBlue;
            visitDriversAndUpdatesLinkLabel.ForeColor = Color.Black;
            visitDriversAndUpdatesLinkLabel.Location = new Point(13, 157);
            visitDriversAndUpdatesLinkLabel.Name = "visitDriversAndUpdatesLinkLabel";
            visitDriversAndUpdatesLinkLabel.Size = new Size(509, 60);
            visitDriversAndUpdatesLinkLabel.TabIndex = 2;
            visitDriversAndUpdatesLinkLabel.TabStop = true;
            visitDriversAndUpdatesLinkLabel.Text = "visitDriversAndUpdatesLinkLabel text";
            visitDriversAndUpdatesLinkLabel.LinkClicked += visitDriversAndUpdatesLinkLabel_LinkClicked;

            errorDescriptionLinkLabel.ActiveLinkColor = Color.DarkBlue;
            errorDescriptionLinkLabel.ForeColor = Color.Black;
            errorDescriptionLinkLabel.Location = new Point(13, 57);
            errorDescriptionLinkLabel.Name = "errorDescriptionLinkLabel";
            errorDescriptionLinkLabel.Size = new Size(464, 87);
            errorDescriptionLinkLabel.TabIndex = 1;
            errorDescriptionLinkLabel.LinkClicked += errorDescriptionLinkLabel_LinkClicked;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(errorDescriptionLinkLabel);
            Controls.Add(visitDriversAndUpdatesLinkLabel);
            Controls.Add(warningPictureBox);
            Controls.Add(errorTitleLabel);
            DoubleBuffered = true;
            Name = "ErrorPage";
            Size = new Size(634, 301);
            ((ISupportInitialize)warningPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
