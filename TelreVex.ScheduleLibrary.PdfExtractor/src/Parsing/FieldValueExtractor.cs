using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TelreVex.ScheduleLibrary.PdfExtractor.Parsing
{
    /// <summary>
    /// Classe helper per estrarre coppie Campo-Valore da testo unificato.
    /// </summary>
    public static class FieldValueExtractor
    {
        /// <summary>
        /// Estrae coppie Campo-Valore da una sezione di testo e le aggiunge al dictionary.
        /// </summary>
        public static void ExtractFieldValuePairs(string sectionText, Dictionary<string, string> dictionary)
        {
            // Nothing is added for blank text or a null dictionary; existing entries are never
            // cleared.
            if (string.IsNullOrWhiteSpace(sectionText) || dictionary == null) return;

            sectionText = sectionText.Trim();
            // Splitting on both '\r' and '\n' with RemoveEmptyEntries makes "\r\n" produce one
            // break, not an empty line.
            string[] lines = sectionText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (string.IsNullOrWhiteSpace(line)) continue;

                Console.WriteLine($"[PARSE] Riga {i}: '{line}'");

                // Pattern per trovare coppie: testo che inizia maiuscola + spazi + valore
                Match match = Regex.Match(line, @"^([A-Z][a-zA-Zàèéìòù\s]+?)\s+([A-Z0-9].*)$");
                
                // The first pattern needs a label of letters and spaces only; the second accepts
                // any label without a colon and also a value starting with '-'.
                if (!match.Success)
                {
                    // Prova pattern alternativo per valori che iniziano con numero, trattino o maiuscola
                    match = Regex.Match(line, @"^([^:]+?)\s+([A-Z0-9\-].+)$");
                }

                if (match.Success)
                {
                    string fieldName = match.Groups[1].Value.Trim();
                    string fieldValue = match.Groups[2].Value.Trim();

                    Console.WriteLine($"[PARSE]   -> Campo: '{fieldName}' | Valore: '{fieldValue}'");

                    fieldName = FieldNormalizer.NormalizeFieldName(fieldName);

                    // The name is checked after normalisation, so a label made only of symbols is
                    // dropped.
                    if (!string.IsNullOrWhiteSpace(fieldName) && !string.IsNullOrWhiteSpace(fieldValue))
                    {
                        // Guarda le righe seguenti per continuazioni del valore
                        while (i + 1 < lines.Length)
                        {
                            // Lines that match neither pair pattern are appended to the current
                            // value, so a value wrapped over two lines is joined with a single
                            // space.
                            string nextLine = lines[i + 1].Trim();
                            if (string.IsNullOrWhiteSpace(nextLine)) 
                            {
                                i++;
                                continue;
                            }

                            // Se la prossima riga potrebbe essere un nuovo campo, controlla
                            Match nextMatch = Regex.Match(nextLine, @"^([A-Z][a-zA-Zàèéìòù\s]+?)\s+([A-Z0-9].*)$");
                            if (!nextMatch.Success)
                            {
                                nextMatch = Regex.Match(nextLine, @"^([^:]+?)\s+([A-Z0-9\-].+)$");
                            }

                            // Any line that looks like a new field ends the continuation, so a
                            // wrapped value whose second line starts "Word X..." is parsed as a
                            // separate field.
                            if (nextMatch.Success)
                            {
                                // Nuovo campo valido, non concatenare
                                break;
                            }

                            // È una continuazione del valore
                            Console.WriteLine($"[PARSE]   -> Continuazione: '{nextLine}'");
                            fieldValue += " " + nextLine;
                            i++;
                        }

                        Console.WriteLine($"[PARSE]   => Aggiungo: '{fieldName}' = '{fieldValue}'");
                        // A repeated field name overwrites the earlier value; only the last
                        // occurrence is kept.
                        dictionary[fieldName] = fieldValue;
                    }
                }
                else
                {
                    Console.WriteLine($"[PARSE]   -> NO MATCH");
                }
            }
        }
    }
}
