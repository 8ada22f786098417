/*
 * Holds one serializable job record: its ids, block and destination codes, description, XML text
 * fields, and the InCarico owner fields. Both constructors assign the same defaults: -1 for every
 * int code, empty strings, 1900-01-01 for every date, and a new Guid. The only difference is that
 * the second constructor takes IDJob from its caller. Every property except UniqueID is a plain
 * get/set pair with no checks, so a value set by one caller is seen as is by all later readers.
 */
using System;

namespace TelreVex.Interface
{
    [Serializable]
	public class KCSJob
    {
        private int mIDJob;
        /// <summary>
        /// Assigned only in the constructors and exposed without a setter, so it stays fixed for
        /// the object's lifetime. Two jobs built with the same IDJob still get different values.
        /// </summary>
        private Guid mUniqueID;
        /// <summary>
        /// Starts at -1, and nothing in this class changes it afterwards. KCSJobs.Add does not set
        /// it either, so it does not track the job's position in a collection unless a caller
        /// assigns it.
        /// </summary>
        private int mIndex;
        private int mIDTransaction;
        private int mIDForm;
        /// <summary>
        /// DateTime is not nullable, so an unset date holds 1900-01-01 rather than null or
        /// DateTime.MinValue. Code that checks for "not set" must compare against that date.
        /// </summary>
        private DateTime mDateTrans;
        private DateTime mBlockDateTrans;
        private int mBlockOrgUnitCode;
        private int mBlockUserCode;
        private string mWWFInstanceID;
        private int mDestinationOrgUnitCode;
        private int mDestinationUserCode;
        private string mDescription;
        private string mXMLParameter;
        private string mXMLTransaction;
        private string mXMLRequest;

        private int mOrgUnitCodeInCarico;
        private int mMatricolaInCarico;
        private DateTime mDataInCarico;

        /// <summary>
        /// Defaults the job id to -1 along with the other codes.
        /// </summary>
        public KCSJob()
        {
            this.mIDJob = -1;
            this.mIDTransaction = -1;
            this.mIDForm = -1;
            this.mWWFInstanceID = "";
            this.mDestinationOrgUnitCode = -1;
            this.mDestinationUserCode = -1;
            this.mXMLParameter = "";
            this.mXMLTransaction = "";
            this.mXMLRequest = "";
            this.mDescription = "";

            // A new Guid is drawn on every construction.
            this.mUniqueID = System.Guid.NewGuid();
            this.mIndex = -1;

            // Because the date defaults are 1900-01-01 and not default(DateTime), a check against
            // DateTime.MinValue will not detect an unset job date.
            this.mDateTrans = new DateTime(1900, 1, 1);
            this.mBlockDateTrans = new DateTime(1900, 1, 1);
            this.mBlockOrgUnitCode = -1;
            this.mBlockUserCode = -1;

            this.mOrgUnitCodeInCarico = -1;
            this.mMatricolaInCarico = -1;
            this.mDataInCarico = new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// Repeats every default of the parameterless constructor except IDJob. A change to one
        /// default must be made in both constructors or the two will disagree.
        /// </summary>
        public KCSJob(int IDJob)
        {
            this.mIDJob = IDJob;
            this.mIDTransaction = -1;
            this.mIDForm = -1;
            this.mWWFInstanceID = "";
            this.mDestinationOrgUnitCode = -1;
            this.mDestinationUserCode = -1;
            this.mXMLParameter = "";
            this.mXMLTransaction = "";
            this.mXMLRequest = "";
            this.mDescription = "";

            this.mUniqueID = System.Guid.NewGuid();
            this.mIndex = -1;

            this.mDateTrans = new DateTime(1900, 1, 1);
            this.mBlockDateTrans = new DateTime(1900, 1, 1);
            this.mBlockOrgUnitCode = -1;
            this.mBlockUserCode = -1;

            this.mOrgUnitCodeInCarico = -1;
            this.mMatricolaInCarico = -1;
            this.mDataInCarico = new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// Read-only. Callers can tell two job objects apart by this value even when their IDJob,
        /// Index and other fields are equal.
        /// </summary>
        public Guid UniqueID
        {
            get { return mUniqueID; }
        }

        /// <summary>
        /// Free for callers to assign; -1 means no caller has assigned it.
        /// </summary>
        public int Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        public int IDJob
        {
            get { return this.mIDJob; }
            set { this.mIDJob = value; }
        }

        public int IDTransaction
        {
            get { return this.mIDTransaction; }
            set { this.mIDTransaction = value; }
        }

        public int IDForm
        {
            get { return this.mIDForm; }
            set { this.mIDForm = value; }
        }

        public DateTime DateTrans
        {
            get { return mDateTrans; }
            set { mDateTrans = value; }
        }

        public DateTime BlockDateTrans
        {
            get { return this.mBlockDateTrans; }
            set { this.mBlockDateTrans = value; }
        }
        public int BlockOrgUnitCode
        {
            get { return this.mBlockOrgUnitCode; }
            set { this.mBlockOrgUnitCode = value; }
        }
        public int BlockUserCode
        {
            get { return this.mBlockUserCode; }
            set { this.mBlockUserCode = value; }
        }

        /// <summary>
        /// Defaults to an empty string, not null. The setter accepts null, though, so readers
        /// cannot assume a non-null value after a caller has set it.
        /// </summary>
        public string WWFInstanceID
        {
            get { return this.mWWFInstanceID; }
            set { this.mWWFInstanceID = value; }
        }

        public int DestinationOrgUnitCode
        {
            get { return this.mDestinationOrgUnitCode; }
            set { this.mDestinationOrgUnitCode = value; }
        }

        public int DestinationUserCode
        {
            get { return this.mDestinationUserCode; }
            set { this.mDestinationUserCode = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        /// <summary>
        /// Like XMLTransaction and XMLRequest, this stores raw text only. Nothing here parses or
        /// validates it as XML.
        /// </summary>
        public string XMLParameter
        {
            get { return this.mXMLParameter; }
            set { this.mXMLParameter = value; }
        }

        public string XMLTransaction
        {
            get { return this.mXMLTransaction; }
            set { this.mXMLTransaction = value; }
        }

        public string XMLRequest
        {
            get { return this.mXMLRequest; }
            set { this.mXMLRequest = value; }
        }

        /// <summary>
        /// The InCarico fields start at -1, -1 and 1900-01-01 and are independent of the Block and
        /// Destination fields. Setting one group does not change the others.
        /// </summary>
        public int OrgUnitCodeInCarico
        {
            get { return this.mOrgUnitCodeInCarico; }
            set { this.mOrgUnitCodeInCarico = value; }
        }

        public int MatricolaInCarico
        {
            get { return this.mMatricolaInCarico; }
            set { this.mMatricolaInCarico = value; }
        }

        public DateTime DataInCarico
        {
            get { return this.mDataInCarico; }
            set { this.mDataInCarico = value; }
        }
	}
}
