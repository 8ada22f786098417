/*
 * Carries the four strings of a mail sender: user name, caption, address and password, exactly as
 * passed to the constructor. Nothing here checks for null or empty values. The settings tests read
 * an instance through KCSSettings.MailFrom.
 */
using System;

namespace TelreVex.Interface
{
    /// <summary>
    /// Mittente delle mail: i valori sono fissati dal costruttore e non hanno setter.
    /// </summary>
    [Serializable]
    public class KCSUserMail
    {
        private string mUserName;
        private string mCaption;
        private string mAddress;
        private string mPassword;

        public KCSUserMail(string UserName, string Caption, string Address, string Password)
        {
            this.mUserName = UserName;
            this.mCaption = Caption;
            this.mAddress = Address;
            this.mPassword = Password;
        }

        public string UserName
        {
            get { return mUserName; }
        }

        public string Caption
        {
            get { return mCaption; }
        }

        public string Address
        {
            get { return mAddress; }
        }

        /// <summary>
        /// Returns the password exactly as given, with no encoding or masking applied here.
        /// </summary>
        public string Password
        {
            get { return mPassword; }
        }
    }
}
