using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Display texts and images that several views share.
    /// </summary>
    public static class ResourceUtils
    {
        public static string GetNotificationTitle(Notification notification)
        {
            return (notification == null || notification.Title == null) ? string.Empty : notification.Title;
        }

        public static string GetUpdateDisplayDescription(UpdateBase update)
        {
            return (update == null || update.Description == null) ? string.Empty : update.Description;
        }

        /// <summary>
        /// Marks a button whose action may need elevation. Only Windows asks for it (UAC) and shows
        /// the shield; elsewhere the button is left as it is. Called often, so the image is made once.
        /// </summary>
        public static void SetShieldIcon(ref SimpleButton button)
        {
            if (button != null && button.Image == null && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                button.Image = new Icon(SystemIcons.Shield, 16, 16).ToBitmap();
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }
    }
}
