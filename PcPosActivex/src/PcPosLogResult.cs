/*
 * A COM-visible result that returns an array of transaction log entries together with a status
 * code. The status text is derived from that code whenever it is read.
 */
using System;
using System.Runtime.InteropServices;
using PcPosActivex.Interfaces;
using PcPosDll;

namespace PcPosActivex
{
    [Guid("80309A0F-4F51-4A02-97FB-31F72B48B88D")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("PcPosActivex.PcPosLogResult")]
    public class PcPosLogResult : IPcPosLogResult, IPcPosStatusResultBase
    {
        /// <summary>
        /// Leaves TransactionLogs null until it is assigned.
        /// </summary>
        public PcPosLogResult()
        {
        }

        /// <summary>
        /// Stores the given array reference itself rather than a copy. Later changes to that array
        /// are visible through TransactionLogs, and passing null leaves the property null.
        /// </summary>
        public PcPosLogResult(PcPosLog[] logs)
        {
            TransactionLogs = logs;
        }

        #region IPcPosLogResult Members

        public PcPosLog[] TransactionLogs { get; set; }

        #endregion

        #region IPcPosStatusResultBase Members

        public string PcPosStatus
        {
            // Computed on each read from PcPosStatusCode through PcPosDll.Common.ErrorMessage.
            get { return PcPosDll.Common.ErrorMessage(PcPosStatusCode); }
        }
        public int PcPosStatusCode { get; set; }


        #endregion
    }
}
