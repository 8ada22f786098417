using System.Collections.Generic;

namespace TelreVex.ScheduleLibrary.PdfExtractor.Models
{
    /// <summary>
    /// Contenitore per i dati estratti dal modulo UNILAV.
    /// Ogni sezione rappresenta le coppie Campo-Valore estratte da quella sezione.
    /// </summary>
    public class UnilavData
    {
        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 2 - Lavoratore
        /// </summary>
        public Dictionary<string, string> Sezione2Lavoratore { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 4 - Inizio
        /// </summary>
        public Dictionary<string, string> Sezione4Inizio { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 5 - Proroga
        /// </summary>
        public Dictionary<string, string> Sezione5Proroga { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 5.2 - Dati Rapporto
        /// </summary>
        public Dictionary<string, string> Sezione52DatiRapporto { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 6.1 - Dati Trasformazione
        /// </summary>
        public Dictionary<string, string> Sezione61DatiTrasformazione { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 6.2 - Dati Rapporto
        /// </summary>
        public Dictionary<string, string> Sezione62DatiRapporto { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 7.1 - Dati Cessazione
        /// </summary>
        public Dictionary<string, string> Sezione71DatiCessazione { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 7.2 - Dati Rapporto
        /// </summary>
        public Dictionary<string, string> Sezione72DatiRapporto { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Contiene tutte le coppie Campo-Valore della Sezione 8 - Dati invio
        /// </summary>
        public Dictionary<string, string> Sezione8DatiInvio { get; set; } = new Dictionary<string, string>();
    }
}
