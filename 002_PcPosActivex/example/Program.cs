// Does a COM host's part: creates the control, sets the connection, amount and invoice number,
// runs a synchronous sale and then an asynchronous one, and prints both results.
using System;
using System.Threading;
using PcPosActivex;

class Program
{
    static void Main(string[] args)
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
        done.WaitOne(10000);
    }

    static void Print(string name, PcPosTransactionResult r)
    {
        Console.WriteLine("{0}: status={1} ({2}) response={3} amount={4} invoice={5} rrn={6}",
            name, r.PcPosStatusCode, r.PcPosStatus, r.ResponseCode, r.Amount, r.OptionalField, r.Rrn);
    }
}
