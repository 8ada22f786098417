/*
 * Holds one serializable user. PortalID and UserName are fixed when the object is built, and the
 * other fields have setters and start empty or at -1. ImpersonateUsers is a list of further
 * KCSUser objects, created empty and exposed without a setter. Each entry carries its own list, so
 * the structure can nest.
 */
using System;
using System.Collections.Generic;

namespace TelreVex.Interface
{
    [Serializable]
    public class KCSUser
    {
        private string mUserName;
        private System.Guid mUniqueID;
        private int mIndex;
        private int mPortalID;

        private string mNome;
        private string mCognome;
        private string mEmail;
        private int mOrgUnitCode;

        /// <summary>
        /// Created empty in the constructor and never replaced. Callers change it through the
        /// returned List, and nothing here checks for duplicates or for a user listing itself.
        /// </summary>
        private List<KCSUser> mImpersonateUsers;

        /// <summary>
        /// PortalID and UserName are stored as given, including a null UserName, and cannot change
        /// afterwards.
        /// </summary>
        public KCSUser(int PortalID, string UserName)
        {
            this.mPortalID = PortalID;
            this.mUserName = UserName;

            this.mNome = "";
            this.mCognome = "";
            this.mEmail = "";
            // -1 is the default organisation unit code until a caller sets one.
            this.mOrgUnitCode = -1;

            this.mUniqueID = System.Guid.NewGuid();
            this.mIndex = -1;
            // Ready for use right after construction, so ImpersonateUsers never returns null.
            this.mImpersonateUsers = new List<KCSUser>();
        }

        public Guid UniqueID
        {
            get { return mUniqueID; }
        }

        public int Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        public int PortalID
        {
            get { return mPortalID; }
        }

        public string UserName
        {
            get { return mUserName; }
        }

        public string Nome
        {
            get { return this.mNome; }
            set { this.mNome = value; }
        }

        public string Cognome
        {
            get { return this.mCognome; }
            set { this.mCognome = value; }
        }

        public string Email
        {
            get { return this.mEmail; }
            set { this.mEmail = value; }
        }

        public int OrgUnitCode
        {
            get { return this.mOrgUnitCode; }
            set { this.mOrgUnitCode = value; }
        }

        public List<KCSUser> ImpersonateUsers
        {
            get { return this.mImpersonateUsers; }
        }
    }
}
