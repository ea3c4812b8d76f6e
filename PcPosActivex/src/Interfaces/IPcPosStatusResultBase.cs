/*
 * Status fields shared by the card, log and transaction results; PcPosStatus is read-only, so
 * callers change the status only through PcPosStatusCode.
 */
using System;
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{
    [ComVisible(true)]
    [Guid("C5B54F1A-318B-429E-8E4E-BF69D2061723")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]

    public interface IPcPosStatusResultBase
    {
        [DispId(0x10000100 + 5)]
        int PcPosStatusCode { get; set; }

        [DispId(0x10000100 + 6)]
        string PcPosStatus { get; }
    }
}
