namespace TelreVex.ScheduleLibrary.PdfExtractor.Core
{
    /// <summary>
    /// Interfaccia astratta per l'estrazione del testo da file PDF.
    /// Consente di implementare diversi motori di estrazione PDF mantenendo lo stesso contratto.
    /// </summary>
    public interface IPdfTextExtractor
    {
        /// <summary>
        /// Estrae il testo completo da un file PDF.
        /// </summary>
        /// <param name="pdfPath">Percorso completo al file PDF da cui estrarre il testo</param>
        /// <returns>Una stringa contenente il testo estratto dal file PDF</returns>
        /// <exception cref="System.IO.FileNotFoundException">
        /// Sollevata quando il file PDF specificato non esiste
        /// </exception>
        /// <exception cref="System.IO.IOException">
        /// Sollevata quando si verificano errori durante l'accesso o la lettura del file PDF
        /// </exception>
        /// <example>
        /// IPdfTextExtractor extractor = new ITextSharpPdfExtractor();
        /// string testo = extractor.ExtractText(@"C:\percorso\file.pdf");
        /// Console.WriteLine(testo);
        /// </example>
        string ExtractText(string pdfPath);
    }
}
