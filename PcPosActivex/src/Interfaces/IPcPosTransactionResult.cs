/*
 * Full result of a sale, bill payment or inquiry: it merges both base interfaces and adds seven
 * string fields at DispIds 0x10000059 to 0x1000005F.
 */
using System;
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{
    [ComVisible(true)]
    [Guid("96E6E0FB-268A-4D8D-BC79-F833F2CDCE6A")]
    public interface IPcPosTransactionResult : IPcPosResultBase, IPcPosStatusResultBase
    {
        [DispId(0x10000050 + 9)]
        string ProcessingCode { get; set; }

        /// <summary>
        /// These names match those in IPcPosLog but use different DispIds (0x1000005A here versus
        /// 0x10000051 there).
        /// </summary>
        [DispId(0x10000050 + 10)]
        string TransactionNo { get; set; }

        [DispId(0x10000050 + 11)]
        string TransactionTime { get; set; }

        [DispId(0x10000050 + 12)]
        string ApprovalCode { get; set; }

        [DispId(0x10000050 + 13)]
        string TerminalId { get; set; }

        [DispId(0x10000050 + 14)]
        string MerchantId { get; set; }

        [DispId(0x10000050 + 15)]
        string OptionalField { get; set; }
    }
}
