/*
 * A COM-visible result object that carries card information and a terminal ID read from a PC-POS
 * device, plus a numeric status code. The status text is not stored: it is derived from that code
 * each time it is read.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using PcPosActivex.Interfaces;
using PcPosDll;

namespace PcPosActivex
{
    /// <summary>
    /// The fixed Guid and ProgId let COM and script clients create this class by name. AutoDual
    /// exposes its members to both early-bound and late-bound callers.
    /// </summary>
    [Guid("C6897B3B-61F8-40DE-BBCC-FF23CC8E17B9")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("PcPosActivex.PcPosCardInfo")]
    public class PcPosCardInfo : IPcPosCardInfo, IPcPosStatusResultBase
    {
        public PcPosCardInfo()
        {
        }

        #region IPcPosCardInfo Members

        public string CardInfo
        {
            get;
            set;
        }
        public string TerminalId
        {
            get;
            set;
        }

        #endregion

        #region IPcPosStatusResultBase Members

        public string PcPosStatus
        {
            // This is read-only and computed on every read by passing PcPosStatusCode to
            // PcPosDll.Common.ErrorMessage, so it always matches the code last set.
            get { return PcPosDll.Common.ErrorMessage(PcPosStatusCode); }
        }
        public int PcPosStatusCode { get; set; }

        #endregion
    }
}
