// Stand-in for SSP1126.PcPos, Saman's PC-POS SDK for terminals on the LAN or a COM port. No
// terminal is here: setting a port or address succeeds, and a purchase is answered from the amount
// it was sent, through the returned PosResult and the PosResultReceived event. Only the members
// the callers use are present.
using System;
using SSP1126.PcPos.Infrastructure;
using Stubs;

namespace SSP1126.PcPos.Infrastructure
{
    public enum MediaType { Lan, Com }
    public enum AccountType { PurchaseOnPriority }
    public enum ResponseLanguage { Farsi }
    public enum AsyncType { Sync, Async }
    public enum ReportAction { GetReport }
    public enum ReportFilterType { LastTransaction }
    public enum TransactionType
    {
        Purchase, BalanceInquiry, GetReport, SetMid, SetPid, PcStarterPurchase, DownloadKeys, GetCardStatus,
        GetPublicKey, StartPurchaseWithCard, PurchaseWithCardResult, SendPurchaseToSwitch
    }

    public delegate void SSPPosResultReceivedDelegate(PosResult posResult);

    public class PosResult
    {
        // "00" approved, "13" amount refused, "91" no terminal set (SetCom / SetLan).
        public string ResponseCode { get; internal set; }
        public string TraceNumber { get; internal set; }
        public string ResponseDescription { get; internal set; }
    }
}

namespace SSP1126.PcPos.BaseClasses
{
    public class PcPosFactory
    {
        string media;
        AsyncType asyncType;
        TransactionType last;

        public event SSPPosResultReceivedDelegate PosResultReceived;

        public void SetCom(string portName) { media = portName; }
        public void SetLan(string ip) { media = ip; }
        public void Initialization(ResponseLanguage language, int option, AsyncType asyncType) { this.asyncType = asyncType; }
        public TransactionType GetTransactionType() { return last; }
        public void Dispose() { PosResultReceived = null; }

        public PosResult PcStarterPurchase(string amount, string payerId, string field1, string field2)
        {
            long value;
            last = TransactionType.PcStarterPurchase;
            var r = new PosResult();
            if (string.IsNullOrEmpty(media)) { r.ResponseCode = "91"; r.ResponseDescription = "No terminal set"; }
            else if (!CardReader.Amount(amount, out value)) { r.ResponseCode = "13"; r.ResponseDescription = "Invalid amount " + amount; }
            else { r.ResponseCode = "00"; r.TraceNumber = CardReader.NextTrace(); r.ResponseDescription = "Approved " + value; }
            // In Async mode the terminal's answer also comes through the event.
            var h = PosResultReceived;
            if (asyncType == AsyncType.Async && h != null) h(r);
            return r;
        }
    }
}
