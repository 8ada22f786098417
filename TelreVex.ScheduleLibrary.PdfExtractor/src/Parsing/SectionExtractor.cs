/*
 * Splits the PDF text into UNILAV sections by their literal headers and hands each section body to
 * FieldValueExtractor, which fills the matching UnilavData dictionary. Each extractor searches the
 * whole text on its own with the same regex shape. That shape is the header, then a lazy body
 * captured in Singleline mode so it spans lines, then a lookahead that ends the body at the next
 * "Sezione" followed by digits or at the end of the text. Each extractor writes only its own
 * dictionary, so the order of the calls does not change the result.
 */
using System.Text.RegularExpressions;
using TelreVex.ScheduleLibrary.PdfExtractor.Models;

namespace TelreVex.ScheduleLibrary.PdfExtractor.Parsing
{
    /// <summary>
    /// Classe helper per estrarre sezioni specifiche da UNILAV.
    /// </summary>
    public static class SectionExtractor
    {
        /// <summary>
        /// Estrae tutte le sezioni dal testo completo del PDF UNILAV.
        /// </summary>
        public static void ExtractAllSections(string fullText, UnilavData data)
        {
            // Blank text or null data returns silently, with no exception, leaving every
            // dictionary as it was.
            if (string.IsNullOrWhiteSpace(fullText) || data == null) return;

            // A section whose header is absent leaves its dictionary empty, and the XML generator
            // then leaves that section out.
            ExtractSezione2(fullText, data);
            ExtractSezione4(fullText, data);
            ExtractSezione5(fullText, data);
            ExtractSezione52(fullText, data);
            ExtractSezione61(fullText, data);
            ExtractSezione62(fullText, data);
            ExtractSezione71(fullText, data);
            ExtractSezione72(fullText, data);
            ExtractSezione8(fullText, data);
        }

        private static void ExtractSezione2(string fullText, UnilavData data)
        {
            // Example: for "Sezione 2 - Lavoratore\nNome A\nSezione 4 - Inizio", group 1 is
            // "\nNome A\n", which FieldValueExtractor turns into Nome = A. Headers match
            // case-sensitively, and only the first occurrence counts.
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 2 - Lavoratore(.*?)(?=Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione2Lavoratore);
            }
        }

        private static void ExtractSezione4(string fullText, UnilavData data)
        {
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 4 - Inizio(.*?)(?=Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione4Inizio);
            }
        }

        private static void ExtractSezione5(string fullText, UnilavData data)
        {
            // The lookahead also stops at "Sezione 5.2", because a number followed by a dot still
            // matches Sezione \d+. The Proroga body therefore never includes the 5.2 fields.
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 5 - Proroga(.*?)(?=Sezione \d+\.\d+|Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione5Proroga);
            }
        }

        private static void ExtractSezione52(string fullText, UnilavData data)
        {
            // The dot is escaped so that it matches only a literal period. This header and
            // "Sezione 5 - Proroga" cannot match each other's text.
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 5\.2 - Dati Rapporto(.*?)(?=Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione52DatiRapporto);
            }
        }

        private static void ExtractSezione61(string fullText, UnilavData data)
        {
            // Any "Sezione" followed by digits inside the body ends the body there, even when it
            // appears inside a field value.
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 6\.1 - Dati Trasformazione(.*?)(?=Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione61DatiTrasformazione);
            }
        }

        private static void ExtractSezione62(string fullText, UnilavData data)
        {
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 6\.2 - Dati Rapporto(.*?)(?=Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione62DatiRapporto);
            }
        }

        private static void ExtractSezione71(string fullText, UnilavData data)
        {
            // As with Proroga, the body stops at the next numbered header, which here is "Sezione
            // 7.2".
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 7\.1 - Dati Cessazione(.*?)(?=Sezione \d+\.\d+|Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione71DatiCessazione);
            }
        }

        private static void ExtractSezione72(string fullText, UnilavData data)
        {
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 7\.2 - Dati Rapporto(.*?)(?=Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione72DatiRapporto);
            }
        }

        private static void ExtractSezione8(string fullText, UnilavData data)
        {
            // The header must have a lowercase "invio". If no later "Sezione" with digits follows,
            // the body runs to the end of the extracted text.
            Match sectionMatch = Regex.Match(
                fullText,
                @"Sezione 8 - Dati invio(.*?)(?=Sezione \d+|$)",
                RegexOptions.Singleline);

            if (sectionMatch.Success)
            {
                string sectionText = sectionMatch.Groups[1].Value;
                // FieldValueExtractor stores each pair through the dictionary indexer, so a field
                // name repeated within a section keeps its last value.
                FieldValueExtractor.ExtractFieldValuePairs(sectionText, data.Sezione8DatiInvio);
            }
        }
    }
}
