/*
 * Fields common to transaction and log results, all strings, at DispIds 0x10000100 to 0x10000104.
 * IPcPosStatusResultBase continues at 0x10000105, so a type implementing both keeps distinct IDs.
 */
using System;
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{
    [ComVisible(true)]

    [Guid("6B07B715-48ED-4983-AED7-9EDCE72C902E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPcPosResultBase
    {
        [DispId(0x10000100 + 0)]
        string ResponseCode { get; set; }

        [DispId(0x10000100 + 1)]
        string Amount { get; set; }

        [DispId(0x10000100 + 2)]
        string CardNo { get; set; }

        [DispId(0x10000100 + 3)]
        string TransactionDate { get; set; }

        [DispId(0x10000100 + 4)]
        string Rrn { get; set; }

    }
}
