using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TELRAVIK.UpdateWizard.Common.Controls
{
    /// <summary>
    /// Asks whether the listed updates may be changed as the message says: OK agrees, Cancel
    /// refuses.
    /// </summary>
    public class RequiredUpdatesMessage : Form
    {
        public RequiredUpdatesMessage(string message, string title, List<UpdateBase> updates)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Padding = new Padding(10);

            // The label's height is measured for the wrapped message; the list takes the rest.
            var messageLabel = new Label { Name = "messageLabel", Text = message, Dock = DockStyle.Top };
            messageLabel.Height = TextRenderer.MeasureText(message, messageLabel.Font, new Size(420, 0),
                                                           TextFormatFlags.WordBreak).Height + 8;
            ClientSize = new Size(440, 220 + messageLabel.Height);

            var updateList = new ListBox { Name = "updateList", Dock = DockStyle.Fill, IntegralHeight = false };
            foreach (UpdateBase update in updates)
            {
                updateList.Items.Add(update.GetDisplayName());
            }

            var okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                FlowDirection = FlowDirection.RightToLeft,
                AutoSize = true,
                Padding = new Padding(0, 8, 0, 0)
            };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            // Fill must be added first so that the docked edges take their room before it.
            Controls.Add(updateList);
            Controls.Add(buttons);
            Controls.Add(messageLabel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }
    }
}
