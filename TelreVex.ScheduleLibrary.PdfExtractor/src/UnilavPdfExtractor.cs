using System;
using System.IO;
using TelreVex.ScheduleLibrary.PdfExtractor.Core;
using TelreVex.ScheduleLibrary.PdfExtractor.Models;
using TelreVex.ScheduleLibrary.PdfExtractor.Output;
using TelreVex.ScheduleLibrary.PdfExtractor.Parsing;

namespace TelreVex.ScheduleLibrary.PdfExtractor
{
    /// <summary>
    /// Classe principale per l'estrazione di dati da moduli UNILAV in formato PDF.
    /// Fornisce metodi per estrarre i dati e generare output XML.
    /// </summary>
    public class UnilavPdfExtractor
    {
        /// <summary>
        /// The text extractor is injected so callers can swap the PDF engine; a null extractor is
        /// rejected at construction, so it is never null here.
        /// </summary>
        private readonly IPdfTextExtractor _pdfExtractor;
        /// <summary>
        /// One generator per extractor instance; it holds no state between calls, so the same
        /// instance serves file and string output.
        /// </summary>
        private readonly UnilavXmlGenerator _xmlGenerator;

        /// <summary>
        /// Inizializza una nuova istanza di UnilavPdfExtractor con l'estrattore PDF predefinito (ITextSharp).
        /// </summary>
        public UnilavPdfExtractor()
            : this(new ITextSharpPdfExtractor())
        {
        }

        /// <summary>
        /// Inizializza una nuova istanza di UnilavPdfExtractor con un estrattore PDF personalizzato.
        /// </summary>
        /// <param name="pdfExtractor">Implementazione personalizzata di IPdfTextExtractor</param>
        public UnilavPdfExtractor(IPdfTextExtractor pdfExtractor)
        {
            // Failing here rather than on first use keeps the error next to the code that passed
            // the null.
            _pdfExtractor = pdfExtractor ?? throw new ArgumentNullException(nameof(pdfExtractor));
            _xmlGenerator = new UnilavXmlGenerator();
        }

        /// <summary>
        /// Estrae i dati da un file PDF UNILAV e li restituisce come oggetto UnilavData.
        /// </summary>
        /// <param name="pdfPath">Percorso al file PDF UNILAV da elaborare</param>
        /// <returns>Oggetto UnilavData contenente tutti i dati estratti dal PDF</returns>
        /// <exception cref="ArgumentException">Se pdfPath è vuoto o non valido</exception>
        /// <exception cref="FileNotFoundException">Se il file PDF specificato non esiste</exception>
        /// <exception cref="IOException">Se si verifica un errore durante la lettura del PDF</exception>
        public UnilavData Extract(string pdfPath)
        {
            // A null, empty or blank path is rejected before touching the file system, so the
            // caller gets an ArgumentException instead of a file error.
            if (string.IsNullOrWhiteSpace(pdfPath))
                throw new ArgumentException("Il percorso del file PDF non può essere vuoto", nameof(pdfPath));

            // Checked here as well as in the iTextSharp extractor because a custom
            // IPdfTextExtractor may not check it.
            if (!File.Exists(pdfPath))
                throw new FileNotFoundException($"Il file PDF non esiste: {pdfPath}", pdfPath);

            // Step 1: Estrai il testo dal PDF
            string fullText = _pdfExtractor.ExtractText(pdfPath);

            // Step 2: Analizza il testo ed estrai i dati strutturati
            UnilavData data = new UnilavData();
            // Sections that are not found in the text leave their dictionaries empty, so a PDF
            // with no recognised headings still returns a non-null object with nine empty
            // sections.
            SectionExtractor.ExtractAllSections(fullText, data);

            // Blank extracted text also yields an empty object rather than an exception.
            return data;
        }

        /// <summary>
        /// Estrae i dati da un file PDF UNILAV e li salva in un file XML.
        /// </summary>
        /// <param name="pdfPath">Percorso al file PDF UNILAV da elaborare</param>
        /// <param name="xmlOutputPath">Percorso dove salvare il file XML di output</param>
        /// <exception cref="ArgumentException">Se i percorsi sono vuoti o non validi</exception>
        /// <exception cref="FileNotFoundException">Se il file PDF specificato non esiste</exception>
        /// <exception cref="IOException">Se si verifica un errore durante la lettura o scrittura dei file</exception>
        public void ExtractToXmlFile(string pdfPath, string xmlOutputPath)
        {
            // The output path is checked before the PDF is read, so a bad output path fails fast
            // without paying for the extraction.
            if (string.IsNullOrWhiteSpace(xmlOutputPath))
                throw new ArgumentException("Il percorso del file XML di output non può essere vuoto", nameof(xmlOutputPath));

            // Estrai i dati dal PDF
            UnilavData data = Extract(pdfPath);

            // Genera e salva il file XML
            _xmlGenerator.GenerateXml(data, xmlOutputPath);
        }

        /// <summary>
        /// Estrae i dati da un file PDF UNILAV e restituisce l'XML come stringa.
        /// </summary>
        /// <param name="pdfPath">Percorso al file PDF UNILAV da elaborare</param>
        /// <returns>Stringa contenente l'XML generato</returns>
        /// <exception cref="ArgumentException">Se pdfPath è vuoto o non valido</exception>
        /// <exception cref="FileNotFoundException">Se il file PDF specificato non esiste</exception>
        /// <exception cref="IOException">Se si verifica un errore durante la lettura del PDF</exception>
        public string ExtractToXmlString(string pdfPath)
        {
            // Estrai i dati dal PDF
            UnilavData data = Extract(pdfPath);

            // Genera e restituisci l'XML come stringa
            return _xmlGenerator.GenerateXmlString(data);
        }

        /// <summary>
        /// Genera il file XML a partire da un oggetto UnilavData già popolato.
        /// </summary>
        /// <param name="data">Oggetto UnilavData contenente i dati da salvare</param>
        /// <param name="xmlOutputPath">Percorso dove salvare il file XML</param>
        /// <exception cref="ArgumentNullException">Se data è null</exception>
        /// <exception cref="ArgumentException">Se xmlOutputPath è vuoto</exception>
        public void GenerateXml(UnilavData data, string xmlOutputPath)
        {
            // Validation of data and path happens inside the generator; this only delegates.
            _xmlGenerator.GenerateXml(data, xmlOutputPath);
        }

        /// <summary>
        /// Genera l'XML come stringa a partire da un oggetto UnilavData già popolato.
        /// </summary>
        /// <param name="data">Oggetto UnilavData contenente i dati da serializzare</param>
        /// <returns>Stringa contenente l'XML generato</returns>
        /// <exception cref="ArgumentNullException">Se data è null</exception>
        public string GenerateXmlString(UnilavData data)
        {
            // Delegates to the generator, which throws ArgumentNullException when data is null.
            return _xmlGenerator.GenerateXmlString(data);
        }
    }
}
