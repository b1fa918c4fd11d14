/*
 * Writes a report of updates through an IFileWriter, which collects the drawing calls in order and
 * writes them to disk only in the last step. The report has a heading and a division line, then
 * one block per update, then a closing line. Each block holds the update's name, a downloaded note
 * or its formatted download size, its description, and an indented list of notification titles.
 */
using System.Collections.Generic;

using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    public class UpdateListWriter
    {
        public static void WriteFile(string filename, IEnumerable<UpdateBase> updates, IFileWriter writer)
        {
            writer.DrawText(Resources.UpdateServiceDialogTitle, FileWriterStyle.Heading);
            // The outer lines pass true and the lines between updates pass false; with no updates,
            // only the heading and the two outer lines are written.
            writer.DrawDivisionLine(true);
            foreach (UpdateBase update in updates)
            {
                writer.DrawText(update.Name, FileWriterStyle.Heading);
                if (update.Downloaded)
                {
                    writer.DrawText(Resources.Downloaded, FileWriterStyle.NormalText);
                }
                else
                {
                    writer.DrawText(string.Format(Resources.DownloadSize, StringUtils.BytesToFormattedString(update.GetSizeForDisplay())), FileWriterStyle.NormalText);
                }

                writer.DrawParagraph(ResourceUtils.GetUpdateDisplayDescription(update), FileWriterStyle.ParagraphText);
                // This call and DecreaseIndent enclose only the notification titles and must stay
                // paired, or every later block inherits the extra indent.
                writer.IncreaseIndent();
                foreach (Notification notification in update.Notifications)
                {
                    writer.DrawParagraph(notification.Title, FileWriterStyle.ListItemText, true);
                }
                writer.DecreaseIndent();
                writer.DrawDivisionLine(false);
            }

            writer.DrawDivisionLine(true);

            writer.WriteToFile(filename);
        }
    }
}
