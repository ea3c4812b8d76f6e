/*
 * Card-read result: the status fields of IPcPosStatusResultBase plus the card data and terminal
 * id, at DispIds 0x10000054 and 0x10000055.
 */
using System;
using System.Runtime.InteropServices;

namespace PcPosActivex.Interfaces
{
    [ComVisible(true)]
    [Guid("21B4D8AD-CDDB-43AB-921D-342FA90EE8B8")]
    public interface IPcPosCardInfo : IPcPosStatusResultBase
    {
        [DispId(0x10000050 + 4)]
        [ComVisible(true)]
        string CardInfo { get; set; }

        [DispId(0x10000050 + 5)]
        [ComVisible(true)]
        string TerminalId { get; set; }
    }
}
