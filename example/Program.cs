using System;
using System.IO;
using TelreVex.Interface;
using TelreVex.ScheduleLibrary.PdfExtractor;

namespace TelreVex.Example
{
    /// <summary>
    /// Esempio: stampa alcune impostazioni di KCSSettings e l'XML di un modulo UNILAV in PDF.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // KCSfileconfig e' relativo alla cartella corrente: i percorsi dati si risolvono prima di spostarsi
            // nella cartella del programma, dove sta la copia di KCSConfig.xml.
            string[] paths = Array.ConvertAll(args, Path.GetFullPath);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            Console.WriteLine("SmtpServer: " + KCSSettings.SmtpServer);
            Console.WriteLine("SmtpPort:   " + KCSSettings.SmtpPort);
            Console.WriteLine("ConnDB:     " + KCSSettings.ConnDB);
            Console.WriteLine("PathLog:    " + KCSSettings.PathLog);
            Console.WriteLine("MailFrom:   " + KCSSettings.MailFrom.Address);

            if (paths.Length == 0)
            {
                Console.WriteLine("Uso: TelreVex.Example.exe modulo.pdf [uscita.xml]");
                return;
            }

            UnilavPdfExtractor extractor = new UnilavPdfExtractor();
            Console.WriteLine(extractor.ExtractToXmlString(paths[0]));
            if (paths.Length > 1)
            {
                extractor.ExtractToXmlFile(paths[0], paths[1]);
                Console.WriteLine("XML scritto in " + paths[1]);
            }
        }
    }
}
