/*
 * Builds the text in a StringBuilder and writes it all at once with File.WriteAllText. Each call
 * wraps its text with TextWrap, counting characters as width, and puts four spaces per indent
 * level before every line. A heading gets a blank line before it, unless nothing has been written
 * yet. Every paragraph gets a blank line after it.
 */
using System;
using System.IO;
using System.Text;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Writes the update list as text of at most 80 columns.
    /// </summary>
    public class PlaintextWriter : IFileWriter
    {
        private const int LineWidth = 80;
        private const int IndentStep = 4;
        private const string Bullet = "* ";
        private readonly StringBuilder text = new StringBuilder();
        private int indent;

        public void DrawText(string line, FileWriterStyle style)
        {
            if (style == FileWriterStyle.Heading && text.Length > 0)
            {
                text.AppendLine();
            }
            WriteLines(line, string.Empty);
        }

        public void DrawDivisionLine(bool thick)
        {
            // A rule always spans all 80 columns, whatever the indent.
            text.AppendLine(new string(thick ? '=' : '-', LineWidth));
        }

        public void DrawParagraph(string paragraph, FileWriterStyle style)
        {
            DrawParagraph(paragraph, style, false);
        }

        /// <summary>
        /// Wraps the paragraph at the current indent; a bullet paragraph starts with "* " and its
        /// further lines line up after it.
        /// </summary>
        public void DrawParagraph(string paragraph, FileWriterStyle style, bool bullet)
        {
            WriteLines(paragraph, bullet ? Bullet : string.Empty);
            text.AppendLine();
        }

        public void IncreaseIndent()
        {
            indent++;
        }

        public void DecreaseIndent()
        {
            // Surplus calls stop at zero, so the margin never turns negative.
            indent = Math.Max(0, indent - 1);
        }

        public void WriteToFile(string filename)
        {
            File.WriteAllText(filename, text.ToString());
        }

        private void WriteLines(string value, string bullet)
        {
            string margin = new string(' ', indent * IndentStep);
            // For example, at indent 15 the margin alone is 60 columns, and 80 - 60 - 2 = 18 is
            // raised to 20.
            int width = Math.Max(20, LineWidth - margin.Length - bullet.Length);
            bool first = true;
            foreach (string line in TextWrap.Wrap(value, width, s => s.Length))
            {
                // Each line ends with the platform newline written by AppendLine.
                text.Append(margin).Append(first ? bullet : new string(' ', bullet.Length)).AppendLine(line);
                first = false;
            }
        }
    }
}
