// Stand-in for PosInterface, Asan Pardakht's PC-POS SDK, which drives a card terminal on the LAN.
// No terminal is here: a payment is answered from the amount it was sent, through the result
// object and the handler callbacks the callers read. Only the members the callers use are present.
using System;
using System.Threading;
using Stubs;

namespace PosInterface
{
    public interface ITransactionDoneHandler
    {
        void OnTransactionDone(TransactionResult result);
        void OnFinish(string message);
    }

    public class PaymentResult
    {
        // 0 approved, -1 no terminal set (InitLAN), 13 amount refused.
        public int ErrorCode { get; internal set; }
        public string ErrorMsg { get; internal set; }
    }

    // The answer handed to ITransactionDoneHandler.OnTransactionDone.
    public class TransactionResult : PaymentResult { }

    public class PCPos
    {
        string ip;
        int port;

        public int TimeOutPerTransaction { get; set; }

        public void InitLAN(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
        }

        T Pay<T>(string amount, string invoiceNo) where T : PaymentResult, new()
        {
            long value;
            var r = new T();
            if (string.IsNullOrEmpty(ip) || port <= 0) { r.ErrorCode = -1; r.ErrorMsg = "No terminal address"; }
            else if (!CardReader.Amount(amount, out value)) { r.ErrorCode = 13; r.ErrorMsg = "Invalid amount " + amount; }
            else r.ErrorMsg = "Approved " + value + " for invoice " + invoiceNo + ", RRN " + CardReader.Rrn(CardReader.NextTrace());
            return r;
        }

        public PaymentResult DoSyncPayment(string amount, string payerId, string invoiceNo, DateTime date)
        {
            return Pay<PaymentResult>(amount, invoiceNo);
        }

        // The terminal answers later, on another thread, through the handler.
        public void DoASyncPayment(string amount, string payerId, string invoiceNo, DateTime date, ITransactionDoneHandler handler)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                var result = Pay<TransactionResult>(amount, invoiceNo);
                handler.OnTransactionDone(result);
                handler.OnFinish(result.ErrorMsg);
            });
        }
    }
}
