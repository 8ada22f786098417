/*
 * Turns a filled UnilavData into XML, written either to a file or to a string, with one root
 * element ComunicazioneUnilav and one child element for each section that has at least one pair,
 * in a fixed order. Both public methods write the same sequence of section blocks and pass each
 * dictionary to WriteSection. WriteSection turns every key-value pair into an element named by
 * FieldNormalizer.NormalizeXmlElementName, with a Label attribute that keeps the raw key. The two
 * section lists are kept in the same order by hand, so a change to one needs the same change to
 * the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TelreVex.ScheduleLibrary.PdfExtractor.Models;
using TelreVex.ScheduleLibrary.PdfExtractor.Parsing;

namespace TelreVex.ScheduleLibrary.PdfExtractor.Output
{
    /// <summary>
    /// Classe helper per generare XML dai dati estratti dai PDF UNILAV.
    /// Struttura generica senza riferimenti a enumerazioni specifiche.
    /// </summary>
    public class UnilavXmlGenerator
    {
        /// <summary>
        /// Genera il file XML dai dati estratti dal PDF UNILAV.
        /// </summary>
        /// <param name="data">Dati UNILAV estratti</param>
        /// <param name="outputPath">Percorso di output dell'XML</param>
        public void GenerateXml(UnilavData data, string outputPath)
        {
            // Only a null argument is rejected here. The section properties are read below without
            // their own null check, so each one must still hold a dictionary, as the UnilavData
            // initializers provide.
            if (data == null)
                throw new ArgumentNullException(nameof(data), "L'oggetto UnilavData non può essere null");

            // A blank path is rejected up front with an ArgumentException that names outputPath. A
            // valid path is created, or overwritten if it exists, by XmlWriter.Create.
            if (string.IsNullOrWhiteSpace(outputPath))
                throw new ArgumentException("Il percorso di output non può essere vuoto", nameof(outputPath));

            // Indents with two spaces and ends lines with CRLF. NewLineHandling.Replace also
            // rewrites any line breaks inside field values to CRLF.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineChars = "\r\n",
                NewLineHandling = NewLineHandling.Replace
            };

            // Disposing the writer at the end of the block flushes and closes the file, so the
            // file is complete only once the block has been left.
            using (XmlWriter writer = XmlWriter.Create(outputPath, settings))
            {
                // Writes the XML declaration. For a file target the encoding comes from the
                // XmlWriterSettings default, UTF-8.
                writer.WriteStartDocument();
                writer.WriteStartElement("ComunicazioneUnilav");
                
                // A section with no pairs writes no element at all. A section whose header was not
                // found in the PDF text therefore disappears from the output instead of appearing
                // as an empty element.
                if (data.Sezione2Lavoratore.Count > 0)
                {
                    writer.WriteStartElement("Sezione2Lavoratore");
                    WriteSection(writer, data.Sezione2Lavoratore);
                    writer.WriteEndElement();
                }
                
                if (data.Sezione4Inizio.Count > 0)
                {
                    writer.WriteStartElement("Sezione4Inizio");
                    WriteSection(writer, data.Sezione4Inizio);
                    writer.WriteEndElement();
                }
                
                if (data.Sezione5Proroga.Count > 0)
                {
                    writer.WriteStartElement("Sezione5Proroga");
                    WriteSection(writer, data.Sezione5Proroga);
                    writer.WriteEndElement();
                }
                
                if (data.Sezione52DatiRapporto.Count > 0)
                {
                    writer.WriteStartElement("Sezione52DatiRapporto");
                    WriteSection(writer, data.Sezione52DatiRapporto);
                    writer.WriteEndElement();
                }
                
                if (data.Sezione61DatiTrasformazione.Count > 0)
                {
                    writer.WriteStartElement("Sezione61DatiTrasformazione");
                    WriteSection(writer, data.Sezione61DatiTrasformazione);
                    writer.WriteEndElement();
                }
                
                if (data.Sezione62DatiRapporto.Count > 0)
                {
                    writer.WriteStartElement("Sezione62DatiRapporto");
                    WriteSection(writer, data.Sezione62DatiRapporto);
                    writer.WriteEndElement();
                }
                
                if (data.Sezione71DatiCessazione.Count > 0)
                {
                    writer.WriteStartElement("Sezione71DatiCessazione");
                    WriteSection(writer, data.Sezione71DatiCessazione);
                    writer.WriteEndElement();
                }
                
                if (data.Sezione72DatiRapporto.Count > 0)
                {
                    writer.WriteStartElement("Sezione72DatiRapporto");
                    WriteSection(writer, data.Sezione72DatiRapporto);
                    writer.WriteEndElement();
                }
                
                if (data.Sezione8DatiInvio.Count > 0)
                {
                    writer.WriteStartElement("Sezione8DatiInvio");
                    WriteSection(writer, data.Sezione8DatiInvio);
                    writer.WriteEndElement();
                }

                // Closes ComunicazioneUnilav. If every section is empty, the document holds only
                // the declaration and an empty root element.
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Genera la stringa XML dai dati estratti dal PDF UNILAV.
        /// </summary>
        /// <param name="data">Dati UNILAV estratti</param>
        /// <returns>Stringa contenente l'XML</returns>
        public string GenerateXmlString(UnilavData data)
        {
            // Uses the same null rule as GenerateXml. There is no path here, so nothing else is
            // checked.
            if (data == null)
                throw new ArgumentNullException(nameof(data), "L'oggetto UnilavData non può essere null");

            using (StringWriter writer = new StringWriter())
            {
                // StringWriter reports UTF-16 as its encoding, so the declaration written here
                // says utf-16, unlike the UTF-8 file that GenerateXml writes.
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "  ",
                    NewLineChars = "\r\n",
                    NewLineHandling = NewLineHandling.Replace,
                    OmitXmlDeclaration = false
                };

                using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("ComunicazioneUnilav");
                    
                    // Uses the same section order and the same skipping of empty sections as
                    // GenerateXml.
                    if (data.Sezione2Lavoratore.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione2Lavoratore");
                        WriteSection(xmlWriter, data.Sezione2Lavoratore);
                        xmlWriter.WriteEndElement();
                    }
                    
                    if (data.Sezione4Inizio.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione4Inizio");
                        WriteSection(xmlWriter, data.Sezione4Inizio);
                        xmlWriter.WriteEndElement();
                    }
                    
                    if (data.Sezione5Proroga.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione5Proroga");
                        WriteSection(xmlWriter, data.Sezione5Proroga);
                        xmlWriter.WriteEndElement();
                    }
                    
                    if (data.Sezione52DatiRapporto.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione52DatiRapporto");
                        WriteSection(xmlWriter, data.Sezione52DatiRapporto);
                        xmlWriter.WriteEndElement();
                    }
                    
                    if (data.Sezione61DatiTrasformazione.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione61DatiTrasformazione");
                        WriteSection(xmlWriter, data.Sezione61DatiTrasformazione);
                        xmlWriter.WriteEndElement();
                    }
                    
                    if (data.Sezione62DatiRapporto.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione62DatiRapporto");
                        WriteSection(xmlWriter, data.Sezione62DatiRapporto);
                        xmlWriter.WriteEndElement();
                    }
                    
                    if (data.Sezione71DatiCessazione.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione71DatiCessazione");
                        WriteSection(xmlWriter, data.Sezione71DatiCessazione);
                        xmlWriter.WriteEndElement();
                    }
                    
                    if (data.Sezione72DatiRapporto.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione72DatiRapporto");
                        WriteSection(xmlWriter, data.Sezione72DatiRapporto);
                        xmlWriter.WriteEndElement();
                    }
                    
                    if (data.Sezione8DatiInvio.Count > 0)
                    {
                        xmlWriter.WriteStartElement("Sezione8DatiInvio");
                        WriteSection(xmlWriter, data.Sezione8DatiInvio);
                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                }

                // This runs after the inner using has closed, because disposing the XmlWriter
                // flushes its buffered output into the StringWriter. Reading the StringWriter
                // inside that block could return a truncated document.
                return writer.ToString();
            }
        }

        /// <summary>
        /// Scrive tutti i campi di una sezione come elementi XML.
        /// </summary>
        private void WriteSection(XmlWriter writer, Dictionary<string, string> section)
        {
            // Elements follow the dictionary's enumeration order. For example, key "Data inizio"
            // with value "X" becomes Data_inizio with Label "Data inizio" and text X. Key "2
            // Codice" becomes _2_Codice, because the normalizer prefixes names that start with a
            // digit.
            foreach (var kvp in section)
            {
                // Normalizza il nome dell'elemento XML
                string elementName = FieldNormalizer.NormalizeXmlElementName(kvp.Key);
                
                // Distinct keys can normalize to the same name, such as "Data inizio" and
                // "Data_inizio". That gives repeated sibling elements, and only the Label
                // attribute tells them apart.
                if (!string.IsNullOrWhiteSpace(elementName))
                {
                    writer.WriteStartElement(elementName);
                    writer.WriteAttributeString("Label", kvp.Key);
                    // WriteString escapes markup characters such as & and < as entities.
                    // Characters that XML does not allow, such as most control characters, make
                    // the writer throw under the default CheckCharacters setting.
                    writer.WriteString(kvp.Value);
                    writer.WriteEndElement();
                }
            }
        }
    }
}
