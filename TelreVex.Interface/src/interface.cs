using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace TelreVex.Interface
{
    #region ENUM
    [Serializable]
    public enum CampoCondizione { AND, OR }

    [Serializable]
    public enum CampoOperatoreConfronto
    {
        UGUALE,
        MAGGIORE,
        MINORE,
        MAGGIOREUGUALE,
        MINOREUGUALE,
        DIVERSO
    }

    /// <summary>
    /// Values are numbered by position, so adding or reordering members changes the numbers of the
    /// existing ones in any stored or serialized data.
    /// </summary>
    [Serializable]
    public enum CampoTipoDato
    {
        NUMERIC,
        TEXT,
        EURO,
        LIST,
        BOOL,
        DATE,
        ANACSE,
        DOCUMENT,
        CRIPTDOCUMENT,
        HTMLTEXT
    }

    [Serializable]
    public enum CampoViewMode
    {
        Text,
        Combo,
        Multiselect,
        Radio,
        Hidden,
        TextArea,
        Multidata
    }

    /// <summary>
    /// STEP0 through STEP10 have the values 0 through 10.
    /// </summary>
    [Serializable]
    public enum EventStep
    {
        STEP0,
        STEP1,
        STEP2,
        STEP3,
        STEP4,
        STEP5,
        STEP6,
        STEP7,
        STEP8,
        STEP9,
        STEP10
    }

    [Serializable]
    public enum OrderBy
    {
        /// <summary>
        /// NONE is -1, so ASC is 0 and DESC is 1; code that stores these values as integers depends
        /// on this numbering.
        /// </summary>
        NONE = -1,
        ASC,
        DESC
    }

    /// <summary>
    /// Sleeping is the default value, 0, so an uninitialized status reads as Sleeping.
    /// </summary>
    [Serializable]
    public enum ServiceStatus
    {
        /// <summary>La via è stata attivata ma non è stata utilizzata nessuna volta fin da quando è stata avviata</summary>
        Sleeping,
        /// <summary>La via è in esecuzione e non ha ricevuto nè segnalazioni di warning nè di errore durante l'ultima esecuzione</summary>
        Running,
        /// <summary>La via ha concluso con warning l'ultima esecuzione</summary>
        Warning,
        /// <summary>La via ha concluso con errore l'ultima esecuzione</summary>
        Error,
        /// <summary>La via è in attesa di un nuovo ciclo</summary>
        Waiting
    }

    /// <summary>
    /// UtenteOK is 0, the default value of the enum.
    /// </summary>
    [Serializable]
    public enum UserValid
    {
        UtenteOK,
        UtenteInesistente,
        UtenteEsistenteNoValid
    }
    #endregion

    #region INTERFACE
    public interface IOperations
    {
        KCSResponse RunPlugIn(string PlugInCode, string IpAddress, KCSRequest req);
        KCSResponse RunLibrary(KCSRequest request, string AssemblyName, string AssemblyType);
    }
    public interface IPlugIn
    {
        KCSResponse Execute(KCSRequest req);
    }
    public interface IClient
    {
        ProgramInfo GetProgramVersion(string ProgramCode);
        KCSResponse RunPlugIn(string PlugInCode, string IpAddress, KCSRequest req);
        /// <summary>
        /// The address lists are plain strings; their separator format is left to the
        /// implementation.
        /// </summary>
        void SendEmail(string mailmessage, string subject, string mailsTo, string mailsCC, string mailsCCN, string MailFrom, string NameMailFrom);
        void SendEmail(string mailmessage, string subject, string mailsTo, string mailsCC, string mailsCCN, string MailFrom, string NameMailFrom, List<Attachment> allegati);

        void BlockActivity(long IDJob, int BlockOrgUnitCode, int Matricola);
        void RunApplication(KCSApplication appl, string IpAddress);
        void RunApplication(long idJob, string IpAddress);
        void RunApplication(int IdApplication, int IdTransaction, string IpAddress);

        void SetLogOffIp(string IpAddress);
    }
    public interface ISysTray
    {
        KCSResponse RunPlugIn(PlugIn plin, KCSRequest req);
        void RunApplication(KCSApplication appl);
        KCSUser GetUser();
    }
    #endregion
}
