/*
 * Immutable ICurrentEvent carrying one progress report: the constructor stores all five values and
 * each property only returns its field, so an instance never changes after creation.
 */
using System;
using TelreVex.Interface.Services;

namespace TelreVex.ScheduleServices.Interface
{
    public class ScheduleCurrentOperation:ICurrentEvent
    {
        string mDescriptionMessage;
        int mErrorCode;
        Guid mInstanceProcess;
        string mOperation;
        string mXmlData;

        /// <summary>
        /// Stores the arguments without checks, so null strings pass through and the properties
        /// return them as null.
        /// </summary>
        public ScheduleCurrentOperation(string DescriptionMessage, int ErrorCode, Guid InstanceProcess, string Operation, string XmlData)
        {
            mDescriptionMessage = DescriptionMessage;
            mErrorCode = ErrorCode;
            mInstanceProcess = InstanceProcess;
            mOperation = Operation;
            mXmlData = XmlData;
        }
        #region ICurrentEvent Members

        public string DescriptionMessage
        {
            get { return mDescriptionMessage; }
        }

        public int ErrorCode
        {
            get { return mErrorCode; }
        }

        public Guid InstanceProcess
        {
            get { return mInstanceProcess; }
        }

        public string Operation
        {
            get { return mOperation; }
        }

        /// <summary>
        /// XmlData is kept as a raw string and is neither parsed nor validated here.
        /// </summary>
        public string XmlData
        {
            get { return mXmlData; }
        }

        #endregion
    }
}
