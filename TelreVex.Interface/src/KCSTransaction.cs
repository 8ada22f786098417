/*
 * Describes one serializable transaction. IDApplication and IDTransaction are fixed at
 * construction, while the descriptive, workflow and URL fields can be set freely. Each transaction
 * creates and owns one KCSJobs collection, exposed without a setter, so callers add jobs to it
 * through Jobs. Nothing links the transaction to its jobs beyond membership: adding a job does not
 * copy IDTransaction or IDForm into it.
 */
using System;

namespace TelreVex.Interface
{
    [Serializable]
    public class KCSTransaction
    {
        private Guid mUniqueID;
        private int mIndex;
        private string mName;
        private int mIDTransaction;
        private int mIDApplication;
        private int mIDForm;
        private string mCode;
        private string mDescription;
        private bool mIsTransactionStart;
        private bool mState;
        private string mTransactionParameter;
        private string mWorkFlowParameter;
        /// <summary>
        /// Unlike the other string fields, the constructor does not assign this one, so it stays
        /// null until a caller sets it.
        /// </summary>
        private string mUrlApplicationStart;
        private bool mIsProflowPortal;
        /// <summary>
        /// Starts at EventStep.STEP0 and changes only through the Step setter.
        /// </summary>
        private EventStep mStep;
        private string mWorkFlowName;
        private string mProgramCode;
        private string mUrlHelp;
        /// <summary>
        /// Created once in the constructor and never replaced. Every caller that reads Jobs gets
        /// this same instance.
        /// </summary>
        private KCSJobs mJobs;

        /// <summary>
        /// The two ids are stored without checks and cannot change later, because their properties
        /// have no setters.
        /// </summary>
        public KCSTransaction(int IDApplication, int IDTransaction)
        {
            this.mName = "";

            this.mIDTransaction = IDTransaction;
            this.mIDApplication = IDApplication;

            // Starts at -1 and is independent of the IDForm of the jobs in Jobs.
            this.mIDForm = -1;

            this.mCode = "";
            this.mDescription = "";
            this.mIsTransactionStart = false;
            this.mState = false;
            this.mTransactionParameter = "";

            this.mStep = EventStep.STEP0;
            this.mWorkFlowName = "";
            this.mIsProflowPortal = false;

            // A new Guid on each construction, so two transactions with equal ids still have
            // different UniqueID values.
            this.mUniqueID = System.Guid.NewGuid();
            this.mIndex = -1;

            this.mJobs = new KCSJobs();

            this.mWorkFlowParameter = "";
            this.mProgramCode = "";
            this.mUrlHelp = "";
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

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Read-only; the only way to set it is through the constructor.
        /// </summary>
        public int IDTransaction
        {
            get { return mIDTransaction; }
        }

        public int IDApplication
        {
            get { return mIDApplication; }
        }

        public int IDForm
        {
            get { return mIDForm; }
            set { mIDForm = value; }
        }

        public string Code
        {
            get { return mCode; }
            set { mCode = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        public bool IsTransactionStart
        {
            get { return mIsTransactionStart; }
            set { mIsTransactionStart = value; }
        }

        public bool State
        {
            get { return mState; }
            set { mState = value; }
        }

        public string TransactionParameter
        {
            get { return mTransactionParameter; }
            set { mTransactionParameter = value; }
        }

        public string WorkFlowParameter
        {
            get { return mWorkFlowParameter; }
            set { mWorkFlowParameter = value; }
        }

        public string UrlApplicationStart
        {
            get { return mUrlApplicationStart; }
            set { mUrlApplicationStart = value; }
        }

        public bool IsProflowPortal
        {
            get { return mIsProflowPortal; }
            set { mIsProflowPortal = value; }
        }

        public EventStep Step
        {
            get { return mStep; }
            set { mStep = value; }
        }

        public string WorkFlowName
        {
            get { return mWorkFlowName; }
            set { mWorkFlowName = value; }
        }

        public string ProgramCode
        {
            get { return mProgramCode; }
            set { mProgramCode = value; }
        }

        public string UrlHelp
        {
            get { return mUrlHelp; }
            set { mUrlHelp = value; }
        }

        /// <summary>
        /// Returns the owned collection itself. Adding to it or removing from it changes this
        /// transaction's jobs directly.
        /// </summary>
        public KCSJobs Jobs
        {
            get { return mJobs; }
        }
    }
}
