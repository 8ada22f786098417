// Sostituto di iTextSharp 5 (iTextSharp.text.pdf.parser.ITextExtractionStrategy), che NuGet non serve:
// ITextSharpPdfExtractor non ne chiama alcun membro.
namespace iTextSharp.text.pdf.parser
{
    public interface ITextExtractionStrategy
    {
    }
}
