// Stand-in for Sep.Pc2Pos, Saman's "Pc2Pos" client (protocol 2) for terminals on the LAN or a COM
// port. No terminal is here: Init with a port or address succeeds, and a transaction is answered
// from the amounts it was sent. Only the members the callers use are present.
using System;
using System.Collections.Generic;
using Stubs;

namespace Sep.Pc2Pos.Infrastructure
{
    public enum AccountType { Normal }
    public enum ClientLanguage { Persian }

    public class PrintItemResult { }

    public class PosResultEventArgs : EventArgs
    {
        // IsSuccessful: the terminal answered. ResponseCode "00" approved, "13" amount refused.
        public bool IsSuccessful { get; internal set; }
        public string ResponseCode { get; internal set; }
        public string SerialId { get; internal set; }
    }

    public class PosClientBase
    {
        string media;

        public void Init(AccountType accountType, ClientLanguage language, string comPort) { media = comPort; }
        public void Init(AccountType accountType, ClientLanguage language, int port, string ip) { media = ip + ":" + port; }

        // The stand-in terminal is ready at once.
        public void WaitForPos(int seconds) { }

        public PosResultEventArgs BlockingTransaction(List<string> amounts, List<PrintItemResult> printItems, int timeout)
        {
            if (string.IsNullOrEmpty(media)) return new PosResultEventArgs { IsSuccessful = false, ResponseCode = "91", SerialId = "" };
            long value;
            bool ok = amounts.Count > 0 && amounts.TrueForAll(a => CardReader.Amount(a, out value));
            return new PosResultEventArgs { IsSuccessful = true, ResponseCode = ok ? "00" : "13", SerialId = ok ? CardReader.Rrn(CardReader.NextTrace()) : "" };
        }

        // Hands the amounts to the terminal without waiting for its answer.
        public void SendAmount(List<string> amounts, string payerId, List<PrintItemResult> printItems, int timeout)
        {
            if (string.IsNullOrEmpty(media)) throw new InvalidOperationException("Init was not called");
        }
    }
}
