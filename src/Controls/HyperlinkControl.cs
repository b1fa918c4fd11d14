/*
 * Makes a DevExpress label act as a hyperlink. It draws its text in blue underline, shows a hand
 * cursor while the pointer is over that text, and raises ClickHyperlink when a left-button release
 * lands on it.
 */
namespace TELRAVIK.UpdateWizard.UpdateView.Controls
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class HyperlinkControl : LabelControl
    {
        [Description("Occurs when the hyperlink is clicked."), Category("Action")]
        public event EventHandler ClickHyperlink;

        public HyperlinkControl()
        {
            AppearanceObject appObj = new AppearanceObject();
            appObj.Font = new Font(appObj.Font, FontStyle.Underline);
            appObj.ForeColor = Color.Blue;

            // Reflection stores the styled object into a non-public field of the control's own
            // Appearance. If that field were not found, GetField would return null and this call
            // would throw.
            typeof(AppearanceObject).GetField("parentAppearance", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.Appearance, appObj);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.UpdateCurrentCursor(e.Location);
            base.OnMouseDown(e);
        }

        protected virtual void OnClickHyperlink(EventArgs e)
        {
            if (this.ClickHyperlink != null)
            {
                this.ClickHyperlink(this, e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The base handler runs first. The hit test uses the same text rectangle as the cursor
            // logic, so a release on padding or on blank label area raises nothing.
            if (e.Button == MouseButtons.Left && this.ViewInfo.TextRect.Contains(e.Location))
            {
                this.OnClickHyperlink(EventArgs.Empty);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.UpdateCurrentCursor(e.Location);
            base.OnMouseMove(e);
        }

        private void UpdateCurrentCursor(Point location)
        {
            Cursor.Current = this.ViewInfo.TextRect.Contains(location) ? Cursors.Hand : this.DefaultCursor;
        }
    }
}
