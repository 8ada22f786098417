using System;
using System.IO;
using System.Text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

namespace TelreVex.ScheduleLibrary.PdfExtractor.Core
{
    /// <summary>
    /// Implementazione di IPdfTextExtractor che utilizza la libreria iTextSharp.
    /// Fornisce funzionalità per estrarre il testo completo da file PDF.
    /// </summary>
    public class ITextSharpPdfExtractor : IPdfTextExtractor
    {
        /// <summary>
        /// Estrae il testo completo da un file PDF utilizzando iTextSharp.
        /// Unifica il contenuto di tutte le pagine in un'unica stringa di testo.
        /// </summary>
        /// <param name="pdfPath">Percorso completo al file PDF da cui estrarre il testo</param>
        /// <returns>Una stringa contenente il testo estratto da tutte le pagine del PDF</returns>
        /// <exception cref="System.IO.FileNotFoundException">
        /// Sollevata quando il file PDF specificato non esiste
        /// </exception>
        /// <exception cref="System.IO.IOException">
        /// Sollevata quando si verificano errori durante l'accesso, la lettura o il parsing del file PDF
        /// </exception>
        /// <example>
        /// ITextSharpPdfExtractor extractor = new ITextSharpPdfExtractor();
        /// string testoEstratto = extractor.ExtractText(@"C:\documenti\file.pdf");
        /// Console.WriteLine(testoEstratto);
        /// </example>
        public string ExtractText(string pdfPath)
        {
            // This check also guards callers that use the extractor directly, without going
            // through UnilavPdfExtractor.
            if (!File.Exists(pdfPath))
            {
                throw new FileNotFoundException($"Il file PDF non esiste: {pdfPath}", pdfPath);
            }

            StringBuilder allText = new StringBuilder();

            // Any failure while opening or reading the PDF, such as a corrupt or encrypted file,
            // is rethrown as IOException with the original as inner exception.
            try
            {
                // Apri il PDF utilizzando iTextSharp
                using (PdfReader pdfReader = new PdfReader(pdfPath))
                {
                    // Itera ogni pagina del PDF
                    for (int pageNumber = 1; pageNumber <= pdfReader.NumberOfPages; pageNumber++)
                    {
                        // Estrae il testo della pagina corrente
                        ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
                        // iTextSharp page numbers start at 1, so the loop runs from 1 to
                        // NumberOfPages inclusive.
                        string pageText = PdfTextExtractor.GetTextFromPage(pdfReader, pageNumber, strategy);
                        
                        // Aggiunge il testo della pagina al testo complessivo
                        allText.AppendLine(pageText);
                    }
                }
            }
            catch (Exception ex) when (!(ex is FileNotFoundException))
            {
                // Wrap errori generici dell'estrazione in IOException con contesto
                throw new IOException($"Errore durante l'estrazione del testo dal PDF: {ex.Message}", ex);
            }

            // Each page ends with a line break, so a section heading at the top of a page still
            // begins on its own line.
            return allText.ToString();
        }
    }
}
