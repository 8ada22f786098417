// Sostituto di iTextSharp 5 (iTextSharp.text.pdf.parser.SimpleTextExtractionStrategy), che NuGet non serve:
// il testo nell'ordine del contenuto, che PdfTextExtractor restituisce.
namespace iTextSharp.text.pdf.parser
{
    public class SimpleTextExtractionStrategy : ITextExtractionStrategy
    {
    }
}
