// Does a COM host's part: creates the control, sets the connection, amount and invoice number,
// runs a synchronous sale and then an asynchronous one, and prints both results. Exits with 1 when
// the asynchronous sale's event does not come.
using System;
using System.Threading;
using PcPosActivex;

class Program
{
    static int Main(string[] args)
    {
        var pos = new PcPosActivexControl();
        pos.NewPcPos();
        pos.ConnectionType = 1;
        pos.Ip = args.Length > 0 ? args[0] : "127.0.0.1";
        pos.Port = 8888;
        pos.Amount = "150000";
        pos.InvoiceNumber = "1001";
        Print("SyncSaleTransaction", pos.SyncSaleTransaction());

        var done = new ManualResetEvent(false);
        pos.OnSaleResultEvent += r => { Print("AsyncSaleTransaction", r); done.Set(); };
        pos.InvoiceNumber = "1002";
        pos.AsyncSaleTransaction();
        bool answered = done.WaitOne(10000);
        if (!answered)
            Console.WriteLine("AsyncSaleTransaction: no OnSaleResultEvent within 10 seconds");
        // The event comes on the reader's worker thread, and the control goes on there after it (it
        // clears its fields); ending the process meanwhile would abort that thread. Wait for it.
        WaitForWorkers();
        return answered ? 0 : 1;
    }

    // Waits, at most 5 seconds, until no thread-pool thread (the reader answers on one) is busy.
    static void WaitForWorkers()
    {
        int max, free, io;
        ThreadPool.GetMaxThreads(out max, out io);
        for (int i = 0; i < 500; i++)
        {
            ThreadPool.GetAvailableThreads(out free, out io);
            if (free == max) return;
            Thread.Sleep(10);
        }
    }

    static void Print(string name, PcPosTransactionResult r)
    {
        Console.WriteLine("{0}: status={1} ({2}) response={3} amount={4} invoice={5} rrn={6}",
            name, r.PcPosStatusCode, r.PcPosStatus, r.ResponseCode, r.Amount, r.OptionalField, r.Rrn);
    }
}
