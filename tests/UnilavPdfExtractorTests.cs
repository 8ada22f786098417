/*
 * Builds a small two-page UNILAV PDF with PdfPig's document builder and runs UnilavPdfExtractor
 * over it. The tests check the section dictionaries, the XML written to a file and as a string,
 * and how labels turn into element names. They also check which exception each kind of bad input
 * raises. Every test builds its own PDF under a new GUID name in the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TelreVex.ScheduleLibrary.PdfExtractor;
using TelreVex.ScheduleLibrary.PdfExtractor.Models;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace TelreVex.Tests
{
    public class UnilavPdfExtractorTests
    {
        private readonly UnilavPdfExtractor mExtractor = new UnilavPdfExtractor();

        /// <summary>
        /// Un piccolo UNILAV di due pagine: la Sezione 4 ha un valore che va a capo.
        /// </summary>
        private static string BuildUnilavPdf()
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            string[][] pages =
            {
                new[] { "Sezione 2 - Lavoratore", "Codice fiscale RSSMRA80A01H501U", "Cognome ROSSI" },
                new[] { "Sezione 4 - Inizio", "Data inizio 01/03/2026", "Qualifica professionale IMPIEGATO", "amministrativo contabile" }
            };
            foreach (string[] lines in pages)
            {
                // Each page uses A4 and Helvetica 10, so positions are in points from the
                // bottom-left corner.
                PdfPageBuilder page = builder.AddPage(PageSize.A4);
                // Each line is drawn 20 points below the one before, starting at y 780, so page 2
                // places its four lines at 780, 760, 740 and 720 and they extract in that order.
                for (int i = 0; i < lines.Length; i++)
                    page.AddText(lines[i], 10, new PdfPoint(50, 780 - 20 * i), font);
            }
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            File.WriteAllBytes(path, builder.Build());
            return path;
        }

        [Fact]
        public void ExtractFillsTheSectionsOfEveryPage()
        {
            UnilavData data = mExtractor.Extract(BuildUnilavPdf());

            Assert.Equal("RSSMRA80A01H501U", data.Sezione2Lavoratore["Codice fiscale"]);
            Assert.Equal("ROSSI", data.Sezione2Lavoratore["Cognome"]);
            // A count of exactly two shows that the section heading line is not stored as a field.
            Assert.Equal(2, data.Sezione2Lavoratore.Count);
            Assert.Equal("01/03/2026", data.Sezione4Inizio["Data inizio"]);
            // The last line on page 2 carries no label of its own. It is expected to continue the
            // previous value, joined by a single space.
            Assert.Equal("IMPIEGATO amministrativo contabile", data.Sezione4Inizio["Qualifica professionale"]);
            // Sections that appear nowhere in the PDF are expected to be empty dictionaries, not
            // null.
            Assert.Empty(data.Sezione5Proroga);
            Assert.Empty(data.Sezione8DatiInvio);
        }

        [Fact]
        public void ExtractToXmlFileWritesFieldsWithLabelsAndLeavesOutEmptySections()
        {
            string xmlPath = Path.GetTempFileName();
            mExtractor.ExtractToXmlFile(BuildUnilavPdf(), xmlPath);

            XElement root = XDocument.Load(xmlPath).Root;
            Assert.Equal("ComunicazioneUnilav", root.Name.LocalName);
            // The space in the label becomes an underscore in the element name, while the Label
            // attribute keeps the original text.
            XElement codice = root.Element("Sezione2Lavoratore").Element("Codice_fiscale");
            Assert.Equal("Codice fiscale", (string)codice.Attribute("Label"));
            Assert.Equal("RSSMRA80A01H501U", codice.Value);
            // Only the two sections that have fields are written, in section order.
            Assert.Equal(new[] { "Sezione2Lavoratore", "Sezione4Inizio" }, root.Elements().Select(e => e.Name.LocalName));
        }

        [Fact]
        public void ExtractToXmlStringGivesTheElementsOfTheFile()
        {
            string pdf = BuildUnilavPdf();
            string xmlPath = Path.GetTempFileName();
            mExtractor.ExtractToXmlFile(pdf, xmlPath);

            XElement root = XDocument.Parse(mExtractor.ExtractToXmlString(pdf)).Root;

            // DeepEquals compares names, attributes and values, so the string form must carry the
            // same content as the file.
            Assert.True(XNode.DeepEquals(XDocument.Load(xmlPath).Root, root));
            Assert.Equal("IMPIEGATO amministrativo contabile", root.Element("Sezione4Inizio").Element("Qualifica_professionale").Value);
        }

        [Fact]
        public void GenerateXmlWritesCallerDataWithValidElementNames()
        {
            UnilavData data = new UnilavData();
            data.Sezione8DatiInvio["2 Data invio"] = "05/03/2026";
            data.Sezione8DatiInvio["...Note"] = "NESSUNA";
            string xmlPath = Path.GetTempFileName();

            mExtractor.GenerateXml(data, xmlPath);
            XElement root = XDocument.Parse(mExtractor.GenerateXmlString(data)).Root;

            Assert.True(XNode.DeepEquals(XDocument.Load(xmlPath).Root, root));
            // XML names cannot begin with a digit, so this label is expected to gain a leading
            // underscore, with its spaces turned into underscores.
            XElement invio = root.Element("Sezione8DatiInvio").Element("_2_Data_invio");
            Assert.Equal("2 Data invio", (string)invio.Attribute("Label"));
            Assert.Equal("05/03/2026", invio.Value);
            // A label that begins with dots is also expected to gain a leading underscore, and the
            // dots are kept after it.
            Assert.Equal("NESSUNA", root.Element("Sezione8DatiInvio").Element("_...Note").Value);
            Assert.Single(root.Elements());
        }

        [Fact]
        public void BadInputsGiveTheirExceptions()
        {
            string notPdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            // The file is plain text with a .pdf name, so the check below fails on content and not
            // on the extension.
            File.WriteAllText(notPdf, "Sezione 2 - Lavoratore\nCognome ROSSI");

            // A blank path, a missing file, a file that is not a PDF and null data each map to
            // their own exception type.
            Assert.Throws<ArgumentException>(() => mExtractor.Extract("  "));
            Assert.Throws<FileNotFoundException>(() => mExtractor.Extract(notPdf + ".manca"));
            Assert.Throws<IOException>(() => mExtractor.Extract(notPdf));
            Assert.Throws<ArgumentNullException>(() => mExtractor.GenerateXmlString(null));
        }
    }
}
