/*
 * One transaction-log entry: the IPcPosResultBase fields plus type, number and time, at DispIds
 * 0x10000050 to 0x10000052, clear of the base's 0x10000100 range.
 */
using System;
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{
    [ComVisible(true)]

    [Guid("DE5239B5-F6B2-4E8A-8CC7-CDA246008369")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPcPosLog : IPcPosResultBase
    {
        [DispId(0x10000050 + 0)]
        string TransactionType { get; set; }

        [DispId(0x10000050 + 1)]
        string TransactionNo { get; set; }

        [DispId(0x10000050 + 2)]
        string TransactionTime { get; set; }
    }
}
