/*
 * Describes one configured process as plain serializable data: its id and name, the assembly name
 * and type strings, the start time and days as text, free-form configuration values, and a
 * ServiceStatus. Nothing here interprets these values; State and InstanceProcess change only when
 * a caller sets them.
 */
using System;
using System.Collections.Generic;

namespace TelreVex.Interface.Services
{
    [Serializable]
    public class LibraryProcessInfo
    {
        private int mID;
        /// <summary>
        /// Holds Guid.Empty until a caller assigns a running instance's id, so Guid.Empty means no
        /// instance has been recorded.
        /// </summary>
        private Guid mInstanceProcess;
        private string mName;
        private string mDescription;
        private string mAssemblyName;
        private string mAssemblyType;
        /// <summary>
        /// TimeStart and DaysExecute stay unparsed strings. Their format is neither enforced nor
        /// checked here.
        /// </summary>
        private string mTimeStart;
        private string mDaysExecute;
        /// <summary>
        /// Created once and exposed without a setter, so callers fill it in place. String keys use
        /// the default case-sensitive comparer, and readers must cast each object value to its
        /// expected type.
        /// </summary>
        private Dictionary<string, Object> mParamsConfig;
        /// <summary>
        /// Starts at ServiceStatus.Sleeping.
        /// </summary>
        private ServiceStatus mState;

        /// <summary>
        /// ID and Name are set only here and have no setters.
        /// </summary>
        public LibraryProcessInfo(int ID, string Name)
        {
            this.mID = ID;
            this.mParamsConfig = new Dictionary<string, Object>();

            this.mName = Name;
            this.mInstanceProcess = Guid.Empty;
            this.mDescription = "";
            this.mState = ServiceStatus.Sleeping;
            this.mAssemblyName = "";
            this.mAssemblyType = "";
            this.mTimeStart = "";

            this.mDaysExecute = "";
        }

        public int ID
        {
            get { return mID; }
        }

        public Guid InstanceProcess
        {
            get { return this.mInstanceProcess; }
            set { this.mInstanceProcess = value; }
        }

        public string Name
        {
            get { return mName; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        public string AssemblyName
        {
            get { return mAssemblyName; }
            set { mAssemblyName = value; }
        }

        public string AssemblyType
        {
            get { return mAssemblyType; }
            set { mAssemblyType = value; }
        }

        public string TimeStart
        {
            get { return this.mTimeStart; }
            set { this.mTimeStart = value; }
        }

        public string DaysExecute
        {
            get { return this.mDaysExecute; }
            set { this.mDaysExecute = value; }
        }

        public Dictionary<string, Object> ParamsConfig
        {
            get { return mParamsConfig; }
        }

        public ServiceStatus State
        {
            get { return mState; }
            set { this.mState = value; }
        }
    }
}
