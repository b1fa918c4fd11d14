/*
 * Lays out text from the top of each A4 page downward through PdfPig, keeping a y cursor that
 * starts one margin below the top edge. Each output call wraps its text with TextWrap, measuring
 * widths with the page's own font metrics. Reserve starts a new page whenever the next line would
 * cross the bottom margin. Text is first reduced to characters that the standard Helvetica fonts
 * can show. The builder keeps the whole document in memory until WriteToFile asks it for the
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Writes the update list as an A4 PDF in Helvetica; text wraps at the margins and runs onto
    /// new pages.
    /// </summary>
    public class PdfWriter : IFileWriter
    {
        private const double Margin = 50;
        private const double IndentStep = 18;
        private const double HeadingSize = 14;
        private const double TextSize = 10;
        private const string Bullet = "\u2022";
        private readonly PdfDocumentBuilder builder = new PdfDocumentBuilder();
        private readonly PdfDocumentBuilder.AddedFont regular;
        private readonly PdfDocumentBuilder.AddedFont bold;
        private PdfPageBuilder page;
        /// <summary>
        /// Baseline position in PDF points, counted up from the page bottom, so lower values sit
        /// further down the page.
        /// </summary>
        private double y;
        private int indent;

        public PdfWriter()
        {
            regular = builder.AddStandard14Font(Standard14Font.Helvetica);
            bold = builder.AddStandard14Font(Standard14Font.HelveticaBold);
            NewPage();
        }

        public void DrawText(string text, FileWriterStyle style)
        {
            if (style == FileWriterStyle.Heading)
            {
                // Adds half a text line (5 points) of space above a heading.
                y -= TextSize / 2;
                WriteLines(text, HeadingSize, bold, null);
            }
            else
            {
                WriteLines(text, TextSize, regular, null);
            }
        }

        public void DrawDivisionLine(bool thick)
        {
            // Reserves the whole 10-point band before y moves, so a rule and its spacing never
            // straddle a page break.
            Reserve(TextSize);
            y -= TextSize / 2;
            page.DrawLine(new PdfPoint(Margin, y), new PdfPoint(page.PageSize.Width - Margin, y), thick ? 1.5 : 0.5);
            y -= TextSize / 2;
        }

        public void DrawParagraph(string text, FileWriterStyle style)
        {
            DrawParagraph(text, style, false);
        }

        public void DrawParagraph(string text, FileWriterStyle style, bool bullet)
        {
            WriteLines(text, TextSize, regular, bullet ? Bullet : null);
            y -= TextSize / 2;
        }

        public void IncreaseIndent()
        {
            indent++;
        }

        public void DecreaseIndent()
        {
            // Surplus calls leave the level at zero, so text never starts left of the margin.
            indent = Math.Max(0, indent - 1);
        }

        /// <summary>
        /// Throws IOException or UnauthorizedAccessException when the file cannot be written.
        /// </summary>
        public void WriteToFile(string filename)
        {
            File.WriteAllBytes(filename, builder.Build());
        }

        private void NewPage()
        {
            page = builder.AddPage(PageSize.A4);
            // A4 is about 842 points tall, so the first line starts below a baseline near 792.
            y = page.PageSize.Height - Margin;
        }

        private void Reserve(double height)
        {
            // For example, with y at 60 and a 13-point line, 60 - 13 = 47 is below 50, so a new
            // page begins.
            if (y - height < Margin)
            {
                NewPage();
            }
        }

        private void WriteLines(string text, double size, PdfDocumentBuilder.AddedFont font, string bullet)
        {
            double left = Margin + indent * IndentStep;
            // A bullet shifts the text right by one font size (10 points for paragraphs) and is
            // drawn in the gap it leaves.
            double textLeft = bullet == null ? left : left + size;
            // Width is at least ten font sizes. With no indent it is about 595 - 50 - 50 = 495
            // points. Under deep indents the floor can carry lines past the right margin.
            double width = Math.Max(size * 10, page.PageSize.Width - Margin - textLeft);
            List<string> lines = TextWrap.Wrap(Printable(text), width, s => Measure(s, size, font));
            for (int i = 0; i < lines.Count; i++)
            {
                // Each line is 1.3 font sizes tall, 13 points for text and 18.2 for headings.
                // Reserving line by line lets long paragraphs split across pages.
                Reserve(size * 1.3);
                y -= size * 1.3;
                if (i == 0 && bullet != null)
                {
                    page.AddText(bullet, size, new PdfPoint(left, y), font);
                }
                page.AddText(lines[i], size, new PdfPoint(textLeft, y), font);
            }
        }

        private double Measure(string text, double size, PdfDocumentBuilder.AddedFont font)
        {
            IReadOnlyList<Letter> letters = page.MeasureText(text, size, new PdfPoint(0, 0), font);
            // The width is the x where the last glyph's baseline ends, measured from origin 0; a
            // string with no glyphs measures 0.
            return letters.Count == 0 ? 0 : letters[letters.Count - 1].EndBaseLine.X;
        }

        /// <summary>
        /// Keeps what the standard fonts show correctly: ASCII, a few typographic marks, and letters
        /// without their accents; anything else becomes '?'.
        /// </summary>
        private static string Printable(string text)
        {
            var result = new StringBuilder();
            // FormD splits an accented letter into its base letter plus combining marks; the check
            // below drops the marks, so é becomes e.
            foreach (char c in (text ?? string.Empty).Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                {
                    continue;
                }
                // Newlines and tabs are kept for TextWrap. A left single quote becomes an
                // apostrophe and a right double quote becomes a plain quote.
                bool shown = (c >= ' ' && c <= '~') || "\n\r\t\u2022\u2013\u2014\u2019\u201C".IndexOf(c) >= 0;
                result.Append(shown ? c : c == '\u2018' ? '\'' : c == '\u201D' ? '"' : '?');
            }
            return result.ToString();
        }
    }
}
