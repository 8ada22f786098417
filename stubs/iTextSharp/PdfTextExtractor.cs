// Sostituto di iTextSharp 5 (iTextSharp.text.pdf.parser.PdfTextExtractor), che NuGet non serve:
// il testo della pagina lo estrae ContentOrderTextExtractor di PdfPig.
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        /// <summary>
        /// Il testo della pagina (da 1), le righe nell'ordine del contenuto separate da a capo.
        /// </summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            return ContentOrderTextExtractor.GetText(reader.Document.GetPage(pageNumber));
        }
    }
}
