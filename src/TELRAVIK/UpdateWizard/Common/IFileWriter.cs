/*
 * Contract for building a formatted document call by call and saving it once with WriteToFile.
 */
namespace TELRAVIK.UpdateWizard.Common
{
    public interface IFileWriter
    {
        void DrawText(string text, FileWriterStyle style);
        void DrawDivisionLine(bool thick);
        void DrawParagraph(string text, FileWriterStyle style);
        void DrawParagraph(string text, FileWriterStyle style, bool bullet);
        void IncreaseIndent();
        void DecreaseIndent();
        void WriteToFile(string filename);
    }
}
