/*
 * Pairs a status code with an array of PcPosLog entries, exposed at DispId 0x10000053 next to
 * IPcPosLog's IDs.
 */
using System;
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{
    [ComVisible(true)]

    [Guid("DE1F2DDA-3FD3-421B-ACD5-2F39B010D7E5")]
    public interface IPcPosLogResult : IPcPosStatusResultBase
    {
        [DispId(0x10000050 + 3)]
        [ComVisible(true)]
        PcPosLog[] TransactionLogs { get; set; }
    }
}
