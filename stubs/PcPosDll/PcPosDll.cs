// Stand-in for PcPosDll, Sadad's PC-POS SDK, which drives a card terminal over serial or LAN.
// No terminal is here: each request is answered from the values it was sent, through the same
// return values and events the callers read. Only the members that the callers use are present.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;

namespace PcPosDll
{
    public enum PcPosConnectionType { Com, Tcpip, Serial = Com, Lan = Tcpip }

    public enum LogTransactionType { PcPos }

    public enum MultiMerchantMode { Amount, Percent }

    public static class Common
    {
        public const int Success = 0, InvalidAmount = 1, NoConnection = 2, Aborted = 3, NoCard = 4, NoBill = 5;

        public static string ErrorMessage(int statusCode)
        {
            switch (statusCode)
            {
                case Success: return "Success";
                case InvalidAmount: return "Invalid amount";
                case NoConnection: return "Terminal connection is not set";
                case Aborted: return "Operation aborted";
                case NoCard: return "No card read";
                case NoBill: return "Bill information is not set";
                default: return "Unknown error " + statusCode;
            }
        }
    }

    public class PosResult
    {
        public string ProccessingCode { get; internal set; }
        public string Amount { get; internal set; }
        public string ApprovalCode { get; internal set; }
        public string CardNo { get; internal set; }
        public string Merchant { get; internal set; }
        public string OptionalField { get; internal set; }
        public string ResponseCode { get; internal set; }
        public string Rrn { get; internal set; }
        public string TerminalId { get; internal set; }
        public string TransactionNo { get; internal set; }
        public string TransactionDate { get; internal set; }
        public string TransactionTime { get; internal set; }
        public int PcPosStatusCode { get; internal set; }
    }

    public class PosCardInfoResult
    {
        public string CardInfo { get; internal set; }
        public string TerminalId { get; internal set; }
        public int PcPosStatusCode { get; internal set; }
    }

    public class PosLog
    {
        public string Amount { get; internal set; }
        public string CardNo { get; internal set; }
        public string ResponseCode { get; internal set; }
        public string Rrn { get; internal set; }
        public string TransactionNo { get; internal set; }
        public string TransactionDate { get; internal set; }
        public string TransactionTime { get; internal set; }
        public string TransactionType { get; internal set; }
    }

    public class PosLogsResult
    {
        public int PcPosStatusCode { get; internal set; }
        public List<PosLog> Items { get; internal set; }
    }

    public class MultiMerchantPosDevider
    {
        public int Index { get; set; }
        public string Value { get; set; }
    }

    public class MultiMerchantPosDeviderEx
    {
        public string Iban { get; set; }
        public string Value { get; set; }
    }

    public class PosDevice
    {
        public string Ip { get; set; }
        public int Port { get; set; }
    }

    public class PcPosBusiness
    {
        // How long the stand-in terminal takes to answer an asynchronous request.
        const int AnswerDelay = 200;

        readonly List<PosLog> log = new List<PosLog>();
        readonly ManualResetEvent abort = new ManualResetEvent(false);
        Timer cardTimer;
        string saleId, cardInfo, billId, payId;
        int transactionNo;

        public static string PcPosDllVersion
        {
            get { return typeof(PcPosBusiness).Assembly.GetName().Version.ToString(); }
        }

        public string Psp { get; set; }
        public string ComPortName { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public string SerialNo { get; set; }
        public string Amount { get; set; }
        public string ProccesingCode { get; set; }
        public string InvoiceNumber { get; set; }
        public string FunctionCode { get; set; }
        public string MessageType { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string LastTransactionCount { get; set; }
        public LogTransactionType LastTransactionType { get; set; }
        public int[] RetryTimeOut { get; set; }
        public int[] ResponseTimeout { get; set; }
        public PcPosConnectionType ConnectionType { get; set; }

        public event EventHandler<PosResult> OnSaleResult;
        public event EventHandler<PosResult> OnBillPaymentResult;
        public event EventHandler<PosResult> OnInquiriedIdentifiedSaleResult;
        public event EventHandler<PosResult> OnOrganizationInquiriedIdentifiedSaleResult;
        public event EventHandler<PosLogsResult> OnLogResult;
        public event EventHandler<PosCardInfoResult> OnCardInfoResult;

        public bool SetSaleId(string id) { saleId = id; return !string.IsNullOrEmpty(id); }
        public bool SetCardInfo(string info) { cardInfo = info; return !string.IsNullOrEmpty(info); }
        public void SetBillInfo(string bill, string pay) { billId = bill; payId = pay; }

        public bool SetMultiMerchantsData(List<MultiMerchantPosDevider> list, MultiMerchantMode mode)
        {
            return list.Count > 0 && list.TrueForAll(d => long.TryParse(d.Value, out _));
        }

        public bool SetMultiMerchantsData(string terminalId, string merchantId, List<MultiMerchantPosDeviderEx> list, MultiMerchantMode mode)
        {
            return !string.IsNullOrEmpty(terminalId) && list.Count > 0 && list.TrueForAll(d => long.TryParse(d.Value, out _));
        }

        string TerminalId
        {
            get { return ConnectionType == PcPosConnectionType.Tcpip ? Ip + ":" + Port : ComPortName; }
        }

        bool Connected
        {
            get { return !string.IsNullOrEmpty(ConnectionType == PcPosConnectionType.Tcpip ? Ip : ComPortName); }
        }

        PosResult Transaction(string type, string optional, bool needsBill)
        {
            long amount;
            bool numeric = long.TryParse(Amount, out amount);
            int status = !Connected ? Common.NoConnection
                : !numeric || amount <= 0 ? Common.InvalidAmount
                : needsBill && string.IsNullOrEmpty(billId + payId) ? Common.NoBill
                : Common.Success;
            var now = DateTime.Now;
            var no = Interlocked.Increment(ref transactionNo).ToString("D6");
            var result = new PosResult
            {
                PcPosStatusCode = status,
                ResponseCode = status == Common.Success ? "00" : "99",
                Amount = status == Common.InvalidAmount || !numeric ? "0" : Amount,
                ProccessingCode = ProccesingCode,
                CardNo = cardInfo,
                Merchant = Psp,
                OptionalField = optional,
                TerminalId = TerminalId,
                TransactionNo = no,
                Rrn = status == Common.Success ? now.ToString("yyMMdd") + no : "",
                ApprovalCode = status == Common.Success ? no : "",
                TransactionDate = now.ToString("yyyy/MM/dd"),
                TransactionTime = now.ToString("HH:mm:ss")
            };
            if (status == Common.Success)
                lock (log)
                    log.Add(new PosLog
                    {
                        Amount = result.Amount, CardNo = result.CardNo, ResponseCode = result.ResponseCode,
                        Rrn = result.Rrn, TransactionNo = no, TransactionDate = result.TransactionDate,
                        TransactionTime = result.TransactionTime, TransactionType = type
                    });
            return result;
        }

        // Answers after the terminal's delay, or with Aborted when AbortPcPosOperation comes first.
        void Later<T>(Func<T> answer, Func<T> aborted, EventHandler<T> handler)
        {
            abort.Reset();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                var result = abort.WaitOne(AnswerDelay) ? aborted() : answer();
                if (handler != null) handler(this, result);
            });
        }

        PosResult AbortedResult() { return new PosResult { PcPosStatusCode = Common.Aborted, ResponseCode = "99", Amount = "0" }; }

        public PosResult SyncSaleTransaction() { return Transaction("Sale", InvoiceNumber, false); }
        public PosResult SyncBillPaymentTransaction() { return Transaction("BillPayment", billId + "," + payId, true); }
        public PosResult SyncInquiriedIdentifiedTransaction() { return Transaction("IdentifiedSale", saleId, false); }
        public PosResult SyncGovernmentInquiriedIdentifiedTransaction() { return Transaction("GovernmentIdentifiedSale", saleId, false); }

        public void AsyncSaleTransaction() { Later(SyncSaleTransaction, AbortedResult, OnSaleResult); }
        public void AsyncBillPaymentTransaction() { Later(SyncBillPaymentTransaction, AbortedResult, OnBillPaymentResult); }
        public void AsyncInquiriedIdentifiedTransaction() { Later(SyncInquiriedIdentifiedTransaction, AbortedResult, OnInquiriedIdentifiedSaleResult); }
        public void AsyncGovernmentInquiriedIdentifiedTransaction() { Later(SyncGovernmentInquiriedIdentifiedTransaction, AbortedResult, OnOrganizationInquiriedIdentifiedSaleResult); }

        public void AbortPcPosOperation() { abort.Set(); }

        public PosCardInfoResult SyncCardInfo()
        {
            int status = !Connected ? Common.NoConnection : string.IsNullOrEmpty(cardInfo) ? Common.NoCard : Common.Success;
            return new PosCardInfoResult { CardInfo = cardInfo, TerminalId = TerminalId, PcPosStatusCode = status };
        }

        public void AsyncCardInfo()
        {
            Later(SyncCardInfo, () => new PosCardInfoResult { PcPosStatusCode = Common.Aborted }, OnCardInfoResult);
        }

        public void StartGettingCardInfo()
        {
            StopGettingCardInfo();
            cardTimer = new Timer(_ => { var h = OnCardInfoResult; if (h != null) h(this, SyncCardInfo()); }, null, 0, AnswerDelay);
        }

        public void StopGettingCardInfo()
        {
            if (cardTimer != null) cardTimer.Dispose();
            cardTimer = null;
        }

        public PosLogsResult SyncLastTransactions()
        {
            int count;
            if (!int.TryParse(LastTransactionCount, out count)) count = 0;
            lock (log)
            {
                var items = log.GetRange(Math.Max(0, log.Count - count), Math.Min(count, log.Count));
                items.Reverse();
                return new PosLogsResult { PcPosStatusCode = Connected ? Common.Success : Common.NoConnection, Items = items };
            }
        }

        public void AsyncLastTransactions()
        {
            Later(SyncLastTransactions, () => new PosLogsResult { PcPosStatusCode = Common.Aborted, Items = new List<PosLog>() }, OnLogResult);
        }

        public List<string> GetSerialPort() { return new List<string>(SerialPort.GetPortNames()); }
    }

    public class PcPosDiscovery
    {
        public event EventHandler<IEnumerable<PosDevice>> OnSearchPcPos;

        // Looks for a terminal listening on the port of this machine, as far as the stand-in reaches.
        public void SearchPcPos(int port, int timeout)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                var found = new List<PosDevice>();
                using (var client = new TcpClient())
                {
                    try
                    {
                        if (client.ConnectAsync("127.0.0.1", port).Wait(timeout))
                            found.Add(new PosDevice { Ip = "127.0.0.1", Port = port });
                    }
                    catch (AggregateException) { }
                }
                var h = OnSearchPcPos;
                if (h != null) h(this, found);
            });
        }
    }
}
