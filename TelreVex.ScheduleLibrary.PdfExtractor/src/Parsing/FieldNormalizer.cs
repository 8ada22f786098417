using System;
using System.Text.RegularExpressions;

namespace TelreVex.ScheduleLibrary.PdfExtractor.Parsing
{
    /// <summary>
    /// Classe helper per normalizzare i nomi dei campi estratti dai PDF UNILAV.
    /// </summary>
    public static class FieldNormalizer
    {
        /// <summary>
        /// Normalizza il nome di un campo rimuovendo caratteri speciali e spazi iniziali e finali.
        /// </summary>
        /// <param name="fieldName">Nome del campo da normalizzare</param>
        /// <returns>Nome del campo normalizzato</returns>
        public static string NormalizeFieldName(string fieldName)
        {
            // Null or blank input maps to an empty string; callers then skip the pair.
            if (string.IsNullOrWhiteSpace(fieldName))
                return string.Empty;

            // Rimuove i caratteri speciali mantenendo solo lettere, numeri, spazi e punti
            fieldName = Regex.Replace(fieldName, @"[^\w\s\.]", "");

            // Rimuove spazi all'inizio e alla fine
            fieldName = fieldName.Trim();

            // Accented letters survive because \w in .NET matches Unicode letters; for example
            // "Codice fiscale:" becomes "Codice fiscale".
            return fieldName;
        }

        /// <summary>
        /// Converte un nome di campo in un nome valido per un elemento XML.
        /// </summary>
        /// <param name="name">Nome del campo normalizzato</param>
        /// <returns>Nome valido per elemento XML</returns>
        public static string NormalizeXmlElementName(string name)
        {
            // Falls back to "Field" so the XML writer never receives an empty element name.
            if (string.IsNullOrWhiteSpace(name))
                return "Field";

            // Sostituisce gli spazi con underscore
            name = name.Replace(" ", "_");

            // Rimuove caratteri non validi per XML
            name = Regex.Replace(name, @"[^\w\.]", "");

            // Se inizia con un numero o un punto, aggiunge un prefisso
            if (name.Length > 0 && (char.IsDigit(name[0]) || name[0] == '.'))
            {
                // XML names cannot start with a digit, so "2 Data" becomes "_2_Data".
                name = "_" + name;
            }

            // Se dopo la pulizia è vuoto, usa un default
            if (string.IsNullOrWhiteSpace(name))
            {
                // Reached when every character was stripped, for example a name made only of
                // symbols.
                name = "Field";
            }

            return name;
        }
    }
}
