/*
 * A COM-visible record of one transaction log entry. PcPosLogResult returns an array of these in
 * TransactionLogs, alongside a single status code for the whole call.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using PcPosActivex.Interfaces;
using PcPosDll;

namespace PcPosActivex
{
    [Guid("D0045297-BA86-4123-8EDF-4AF40E4DD51C")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("PcPosActivex.PcPosLog")]
    public class PcPosLog : IPcPosLog, IPcPosResultBase
    {
        public PcPosLog()
        {
        }

        #region IPcPosLog Members

        /// <summary>
        /// Every field, including the amount, date and time, is a plain string stored exactly as
        /// the caller sets it. No parsing or validation is done.
        /// </summary>
        public string ResponseCode { get; set; }
        public string Amount { get; set; }
        public string CardNo { get; set; }
        public string TransactionDate { get; set; }
        public string Rrn { get; set; }
        public string TransactionType { get; set; }
        public string TransactionNo { get; set; }
        public string TransactionTime { get; set; }

        #endregion
    }
}
