/*
 * Holds one interface property: an ID fixed at construction plus a data type, code, name, sort
 * order and value that callers may change. The constructor starts Tipo at TEXT, strings empty and
 * Ordinamento at zero.
 */
namespace TelreVex.Interface.Property
{
    /// <summary>
    /// Classe per valorizzare le Property dell'interfaccia.
    /// </summary>
    public class Property
    {
        #region Var && Prop

        private int mID;
        public int ID { get { return this.mID; } }

        public CampoTipoDato Tipo {get; set;}
        public string Codice { get; set; }
        public string Nome { get; set; }
        public int Ordinamento { get; set; }
        public string Valore { get; set; }

        #endregion

        public Property(int ID)
        {
            this.mID = ID;
            this.Tipo = CampoTipoDato.TEXT;
            this.Codice = string.Empty;
            this.Nome = string.Empty;
            this.Ordinamento = 0;
            this.Valore = string.Empty;
        }
    }
}
