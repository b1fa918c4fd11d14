/*
 * Provides the base for wizard pages that fill their parent; Display localizes the page and then
 * calls the presenter of the subclass. Subclasses must override Presenter, because the base
 * property returns null and DisplayInternal would then throw NullReferenceException.
 */
using System.Drawing;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.UpdatePresentation;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    public class UpdateServicePageBase : UserControl
    {
        public UpdateServicePageBase()
        {
            Dock = DockStyle.Fill;
        }

        public virtual void Display()
        {
            // When a handle exists, the work is queued on the control's thread and Display returns
            // at once; otherwise it runs synchronously on the caller's thread.
            if (IsHandleCreated)
            {
                BeginInvoke(new DisplayInternalDelegate(DisplayInternal));
                return;
            }

            DisplayInternal();
        }

        void DisplayInternal()
        {
            Localizer.Localize(this);
            Presenter.Display();
        }

        public virtual UpdateServicePagePresenterBase Presenter
        {
            get { return null; } 
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.Transparent;
            DoubleBuffered = true;
            Name = "UpdateServicePageBase";
            Size = new Size(374, 224);
            ResumeLayout(false);
        }

        private delegate void DisplayInternalDelegate();
    }
}
