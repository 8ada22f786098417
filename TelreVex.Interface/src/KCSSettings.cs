/*
 * Loads the program's settings once and serves them through read-only static properties. The
 * static constructor reads an XML file when AppSettings holds a non-empty KCSfileconfig entry;
 * otherwise it reads the SMTP, IO, DATA and SECURITY subkeys under
 * HKEY_LOCAL_MACHINE\SOFTWARE\<mode key> from the registry. Any exception on either path makes it
 * retry ReadFileCFG on a fixed file path, and if that also fails it throws, leaving the type
 * unusable. Both sources write the same static fields, so the last reader to run decides each
 * value. Only PathTmp does work when read, creating or pruning the temp folder.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Xml;
using System.Xml.Schema;
using System.Net.Mail;

namespace TelreVex.Interface
{
    /// <summary>
    /// Holds no instance state: every member is static, so serializing an instance carries none of
    /// the settings.
    /// </summary>
    [Serializable]
    public class KCSSettings
    {
        /// <summary>
        /// Backing fields, assigned only in the static constructor and ReadFileCFG; the getters
        /// return them as stored, except PathTmp, which touches the disk first.
        /// </summary>
        private static KCSUserMail mMailFrom;
        private static string mPathLog;
        private static string mPathTmp;
        private static string mUrlTmp;
        private static string mConnDB;
        private static string mServiceDir;
        private static string mServerService;
        private static string mSmtpServer;
        private static bool mSmtpUseSSL;
        private static int mSmtpPort;
        private static string[] mMailsAdmin;
        private static string mUrlKCSService;
        private static string mUrlKCSIOService;
        private static string mMD5CALL;
        private static string mKEY;
        private static string mIV;

        /// <summary>
        /// The runtime calls this once, before the first access to any member; the try covers both
        /// the file branch and the registry branch.
        /// </summary>
        static KCSSettings()
        {
            try
            {
                string CaptionFrom = "";
                string AddressFrom = "";
                string PasswordFrom = "";

                // Leggo il file di Confiurazione se impostata in AppSettings
                if (System.Configuration.ConfigurationManager.AppSettings["KCSfileconfig"] != null && System.Configuration.ConfigurationManager.AppSettings["KCSfileconfig"].Length > 0)
                {
                    // A non-empty KCSfileconfig skips the registry entirely; if this file fails to
                    // load or lacks a required element, the catch below still tries the fixed
                    // file.
                    ReadFileCFG(System.Configuration.ConfigurationManager.AppSettings["KCSfileconfig"]);
                }
                else
                {
                    // The registry default key is "TelreVex", but ReadFileCFG defaults to "KCS",
                    // so the two sources can look under different names unless KCSModeKey is set
                    // in AppSettings.
                    string KCSModeKey = "TelreVex";
                    // For example, KCSModeKey set to Test makes every read below use
                    // HKEY_LOCAL_MACHINE\SOFTWARE\Test\<section>.
                    if (System.Configuration.ConfigurationManager.AppSettings["KCSModeKey"] != null && System.Configuration.ConfigurationManager.AppSettings["KCSModeKey"].Length > 0)
                        KCSModeKey = System.Configuration.ConfigurationManager.AppSettings["KCSModeKey"];

                    // Leggo la Configurazione di base da Registro
                    #region SMTP
                    CaptionFrom = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SMTP", KCSModeKey), "CaptionFrom", "").ToString();
                    // Registry.GetValue returns null when the subkey itself is missing, so
                    // ToString throws and control jumps to the catch; when only the value name is
                    // missing it returns the given default, here an empty string.
                    AddressFrom = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SMTP", KCSModeKey), "AddressFrom", "").ToString();
                    PasswordFrom = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SMTP", KCSModeKey), "PasswordFrom", "").ToString();
                    mMailFrom = new KCSUserMail(AddressFrom, CaptionFrom, AddressFrom, PasswordFrom);

                    // Admin addresses are one ';'-separated string: "a;b" gives two entries, an
                    // absent value gives one empty entry, and a trailing ';' adds an empty last
                    // entry.
                    mMailsAdmin = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SMTP", KCSModeKey), "MailsAdmin", "").ToString().Split(';');
                    mSmtpServer = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SMTP", KCSModeKey), "SmtpServer", "").ToString();
                    // Convert.ToBoolean treats a DWORD as true when non-zero and accepts a string
                    // only as True or False in any case; other text throws FormatException and
                    // sends control to the catch.
                    mSmtpUseSSL = Convert.ToBoolean(Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SMTP", KCSModeKey), "SmtpUseSSL", false));
                    // The default 25 applies only when the value name is absent; a string value
                    // must parse as an integer or the fallback file is used.
                    mSmtpPort = Convert.ToInt32(Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SMTP", KCSModeKey), "SmtpPort", 25));
                    #endregion

                    #region DIRECTORY
                    // Directories and URLs are stored exactly as read; nothing checks here that
                    // they exist, and PathTmp is created only when its property is read.
                    mPathLog = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\IO", KCSModeKey), "PathLog", "").ToString();
                    mPathTmp = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\IO", KCSModeKey), "PathTmp", "").ToString();
                    mUrlTmp = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\IO", KCSModeKey), "UrlTmp", "").ToString();
                    mServiceDir = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\IO", KCSModeKey), "ServiceDir", "").ToString();
                    mServerService = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\IO", KCSModeKey), "ServerService", "").ToString();
                    #endregion

                    #region DATA
                    mConnDB = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\DATA", KCSModeKey), "ConnDB", "").ToString();

                    mUrlKCSService = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\DATA", KCSModeKey), "UrlKCSService", "").ToString();
                    mUrlKCSIOService = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\DATA", KCSModeKey), "UrlKCSIOService", "").ToString();
                    #endregion

                    #region SECURITY
                    // These three are kept as plain strings exactly as stored; nothing in this
                    // class decodes or checks them.
                    mMD5CALL = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SECURITY", KCSModeKey), "MD5CALL", "").ToString();
                    mKEY = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SECURITY", KCSModeKey), "KEY", "").ToString();
                    mIV = Microsoft.Win32.Registry.GetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}\\SECURITY", KCSModeKey), "IV", "").ToString();
                    #endregion
                }
            }
            catch (Exception ex_regedit)
            {
                // Reached after any failure above, including a bad KCSfileconfig file; fields set
                // before the failure keep their values unless this file overwrites them, which
                // happens for every field when it loads in full.
                try
                {
                    // Provo a leggere il file di configurazione
                    ReadFileCFG(@"c:\TelreVex\KCSConfig.xml");
                }
                catch (Exception ex_file)
                {
                    // The message carries the fallback error first and the original one after "
                    // Regedit: "; thrown from the static constructor it reaches callers as a
                    // TypeInitializationException, and every later access to the type fails the
                    // same way.
                    throw new Exception("Brivetia Cloud Suite non configurato!" + ex_file.Message + ex_file.StackTrace + " Regedit: " + ex_regedit.Message + ex_regedit.StackTrace);
                }
            }
        }

        /// <summary>
        /// Fills every field from nodes at //Configurazione/&lt;mode
        /// key&gt;/&lt;section&gt;/&lt;name&gt;. Each element is required except SmtpUseSSL and
        /// SmtpPort, because SelectSingleNode returns null for a missing node and reading InnerText
        /// on it throws; fields are set in order, so a failure partway keeps the earlier ones from
        /// this file.
        /// </summary>
        private static void ReadFileCFG(string FileName)
        {
            try
            {
                // With no KCSModeKey setting, the SMTP server is read from
                // //Configurazione/KCS/SMTP/SmtpServer.
                string KCSModeKey = "KCS";
                if (System.Configuration.ConfigurationManager.AppSettings["KCSModeKey"] != null && System.Configuration.ConfigurationManager.AppSettings["KCSModeKey"].Length > 0)
                    KCSModeKey = System.Configuration.ConfigurationManager.AppSettings["KCSModeKey"];

                XmlDocument xmlConf = new XmlDocument();
                // Load throws for a missing file or malformed XML; that exception reaches the
                // caller, which for the static constructor means its catch.
                xmlConf.Load(FileName);

                #region SMTP
                string CaptionFrom = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/CaptionFrom", KCSModeKey)).InnerText;
                string AddressFrom = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/AddressFrom", KCSModeKey)).InnerText;
                string PasswordFrom = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/PasswordFrom", KCSModeKey)).InnerText;
                mMailFrom = new KCSUserMail(AddressFrom, CaptionFrom, AddressFrom, PasswordFrom);

                mMailsAdmin = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/MailsAdmin", KCSModeKey)).InnerText.Split(';');
                mSmtpServer = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/SmtpServer", KCSModeKey)).InnerText;
                // per compatibilita' fine
                mSmtpUseSSL = (xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/SmtpUseSSL", KCSModeKey)) != null && xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/SmtpUseSSL", KCSModeKey)).InnerText.Trim().Length > 0 ? Convert.ToBoolean(xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/SmtpUseSSL", KCSModeKey)).InnerText) : false);
                // Like SmtpUseSSL above, an absent, empty or blank element falls back to the
                // default, here 25; "587" gives 587, and text that is not an integer throws
                // FormatException.
                mSmtpPort = (xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/SmtpPort", KCSModeKey)) != null && xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/SmtpPort", KCSModeKey)).InnerText.Trim().Length > 0 ? Convert.ToInt32(xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SMTP/SmtpPort", KCSModeKey)).InnerText) : 25);
                #endregion

                #region DIRECTORY
                mPathLog = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/IO/PathLog", KCSModeKey)).InnerText;
                mPathTmp = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/IO/PathTmp", KCSModeKey)).InnerText;
                mUrlTmp = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/IO/UrlTmp", KCSModeKey)).InnerText;
                mServiceDir = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/IO/ServiceDir", KCSModeKey)).InnerText;
                mServerService = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/IO/ServerService", KCSModeKey)).InnerText;
                #endregion

                #region DATA
                mConnDB = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/DATA/ConnDB", KCSModeKey)).InnerText;

                mUrlKCSService = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/DATA/UrlKCSService", KCSModeKey)).InnerText;
                mUrlKCSIOService = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/DATA/UrlKCSIOService", KCSModeKey)).InnerText;
                #endregion

                #region SECURITY
                mMD5CALL = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SECURITY/MD5CALL", KCSModeKey)).InnerText;
                mKEY = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SECURITY/KEY", KCSModeKey)).InnerText;
                mIV = xmlConf.SelectSingleNode(string.Format("//Configurazione/{0}/SECURITY/IV", KCSModeKey)).InnerText;
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static KCSUserMail MailFrom
        {
            get
            {
                return mMailFrom;
            }
        }
        public static string PathLog
        {
            get
            {
                return mPathLog;
            }
        }
        /// <summary>
        /// Reading this property has side effects: a missing folder is created, and an existing one
        /// is swept of old files before the path is returned.
        /// </summary>
        public static string PathTmp
        {
            get
            {
                // Pulire la direcotry da file vecchi (maggiori di 20 min.)
                if (!Directory.Exists(mPathTmp))
                    Directory.CreateDirectory(mPathTmp);
                else
                {
                    // Only top-level files are checked; subfolders and their contents are left
                    // alone.
                    string[] files = Directory.GetFiles(mPathTmp);
                    foreach (string file in files)
                    {
                        FileInfo fi = new FileInfo(file);
                        // A file is removed once its creation time is more than 20 minutes old:
                        // created at 10:00 and read at 10:25 gives 25 minutes and a delete, while
                        // exactly 20 minutes keeps it.
                        if (DateTime.Now.Subtract(fi.CreationTime) > new TimeSpan(0, 20, 0))
                        {
                            try
                            {
                                // A file that cannot be deleted, for example one still open, is
                                // skipped silently and tried again on a later read.
                                fi.Delete();
                            }
                            catch { }
                        }
                    }
                }

              
                return mPathTmp;
            }
        }
        public static string UrlTmp
        {
            get
            {
                return mUrlTmp;
            }
        }
        public static string ConnDB
        {
            get
            {
                return mConnDB;
            }
        }
        public static string ServiceDir
        {
            get
            {
                return mServiceDir;
            }
        }
        public static string ServerService
        {
            get
            {
                return mServerService;
            }
        }
        public static string SmtpServer
        {
            get
            {
                return mSmtpServer;
            }
        }
        public static bool SmtpUseSSL
        {
            get
            {
                return mSmtpUseSSL;
            }
        }
        public static int SmtpPort
        {
            get
            {
                return mSmtpPort;
            }
        }
        /// <summary>
        /// Returns the stored array itself, so a caller that changes an element changes it for
        /// every later caller.
        /// </summary>
        public static string[] MailsAdmin
        {
            get
            {
                return mMailsAdmin;
            }
        }
        public static string UrlKCSService
        {
            get
            {
                return mUrlKCSService;
            }
        }
        public static string UrlKCSIOService
        {
            get
            {
                return mUrlKCSIOService;
            }
        }
        public static string MD5CALL
        {
            get
            {
                return mMD5CALL;
            }
        }
        public static string KEY
        {
            get
            {
                return mKEY;
            }
        }
        public static string IV
        {
            get
            {
                return mIV;
            }
        }
        /// <summary>
        /// Fixed value; neither the registry nor the XML file can change it.
        /// </summary>
        public static int PortWebSocketSysTray
        {
            get
            {
                return 8088;
            }
        }
    }
}
