// Stand-in for SAMAN_PcToPos, Saman's PC-to-POS library, which sends an XML receipt to a card
// terminal on a COM port. No terminal is here: opening a named port succeeds, and a receipt is
// answered from the TotalFee it carries. Only the members the callers use are present.
using System;
using System.Xml;
using SamanPcToPos.Classes;
using Stubs;

namespace SAMAN_PcToPos
{
    public class TTerminal : IDisposable
    {
        string port;

        public bool ShowMessages { get; set; }
        public bool ConfirmFlag { get; set; }
        public bool IsPortOpen { get; private set; }

        public void SetPort(string port) { this.port = port; }
        public void OpenPort() { IsPortOpen = !string.IsNullOrEmpty(port); }
        public void ClosePort() { IsPortOpen = false; }
        public void Dispose() { ClosePort(); }

        // True when the terminal took the receipt and the customer paid its TotalFee.
        public bool SendToCOM(string xml)
        {
            return IsPortOpen && SamanPcToPos.Receipt.Answer(xml).IsSuccessful;
        }
    }

    public class XmlReceivedEventArgs : EventArgs
    {
        public bool IsSuccessful { get; internal set; }
        public PosResponse PosResponse { get; internal set; }
    }
}

namespace SamanPcToPos.Classes
{
    public class PosResponse
    {
        public string Message { get; internal set; }
    }
}

namespace SamanPcToPos
{
    // How the terminal answers a receipt (ROOT/.../TotalFee): it charges the TotalFee.
    internal static class Receipt
    {
        public static SAMAN_PcToPos.XmlReceivedEventArgs Answer(string xml)
        {
            string fee = null;
            long amount;
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var node = doc.SelectSingleNode("/ROOT/TotalFee");
                if (node != null) fee = node.InnerText;
            }
            catch (XmlException) { }
            bool ok = CardReader.Amount(fee, out amount);
            return new SAMAN_PcToPos.XmlReceivedEventArgs
            {
                IsSuccessful = ok,
                PosResponse = new PosResponse { Message = ok ? "Paid " + amount + ", RRN " + CardReader.Rrn(CardReader.NextTrace()) : "Invalid TotalFee " + fee }
            };
        }
    }
}
