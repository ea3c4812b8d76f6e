/*
 * Concrete, creatable COM class that holds a transaction result as plain auto-properties. The
 * ProgId lets scripts create it by name, and AutoDual also exposes a class interface carrying its
 * public members.
 */
using System;
using System.Runtime.InteropServices;
using PcPosActivex.Interfaces;

namespace PcPosActivex
{
    [ComVisible(true)]
    [Guid("014B8B43-83A6-43B5-8275-76AF7D6EF15A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("PcPosActivex.PcPosTransactionResult")]
    public class PcPosTransactionResult : IPcPosTransactionResult
    {
        public string ResponseCode
        {
            get;
            set;
        }

        public string Amount
        {
            get;
            set;
        }

        public string CardNo
        {
            get;
            set;
        }

        public string TransactionDate
        {
            get;
            set;
        }

        public string Rrn
        {
            get;
            set;
        }

        public int PcPosStatusCode
        {
            get;
            set;
        }

        /// <summary>
        /// Computed on each read and never stored: it passes the current PcPosStatusCode to
        /// PcPosDll.Common.ErrorMessage. A new instance has code 0, so the text for 0 comes back
        /// until a code is set.
        /// </summary>
        public string PcPosStatus
        {
            get
            {
                return PcPosDll.Common.ErrorMessage(PcPosStatusCode);
            }
        }

        public string ProcessingCode
        {
            get;
            set;
        }

        public string TransactionNo
        {
            get;
            set;
        }

        public string TransactionTime
        {
            get;
            set;
        }

        public string ApprovalCode
        {
            get;
            set;
        }

        public string TerminalId
        {
            get;
            set;
        }

        public string MerchantId
        {
            get;
            set;
        }

        public string OptionalField
        {
            get;
            set;
        }
    }
}
