/*
 * Exercises the PcPos ActiveX control the way a COM host would. Each test builds a control through
 * Control(), sets an amount, invoice, bill, sale id or card data, then either calls a Sync method
 * and checks the returned result, or calls an Async method and waits for the matching event
 * through Wait. The assertions compare the results' PcPosStatusCode, Amount, OptionalField,
 * CardInfo and TerminalId. The only state a test uses is the control it creates.
 */
using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PcPosActivex;
using Xunit;

public class PcPosActivexTests
{
    // Created and connected as a COM host does: NewPcPos first, then the connection.
    static PcPosActivexControl Control()
    {
        var pos = new PcPosActivexControl();
        pos.NewPcPos();
        pos.ConnectionType = 1;
        pos.Ip = "127.0.0.1";
        pos.Port = 8888;
        pos.Amount = "12000";
        return pos;
    }

    /// <summary>
    /// Subscribes before start runs, so a result raised inside start is still caught. Fails the
    /// test if no result arrives within 5000 ms. Handlers added by earlier calls stay subscribed,
    /// but each call waits on its own got and done.
    /// </summary>
    static T Wait<T>(Action<Action<T>> subscribe, Action start) where T : class
    {
        T got = null;
        var done = new ManualResetEvent(false);
        subscribe(r => { got = r; done.Set(); });
        start();
        Assert.True(done.WaitOne(5000));
        return got;
    }

    [Fact]
    public void SyncSaleReturnsTheAmountAndInvoiceSent()
    {
        var pos = Control();
        // Leading zeros are expected back stripped: "0012000" returns as "12000".
        pos.Amount = "0012000";
        pos.InvoiceNumber = "77";
        var r = pos.SyncSaleTransaction();
        Assert.Equal(0, r.PcPosStatusCode);
        Assert.Equal("12000", r.Amount);
        // The invoice number comes back in OptionalField.
        Assert.Equal("77", r.OptionalField);
    }

    // With no terminal connection set and no amount, a sale answers its status: returned, or through the event.
    [Fact]
    public void SaleWithNoConnectionAndNoAmountAnswersItsStatus()
    {
        var pos = new PcPosActivexControl();
        pos.NewPcPos();
        pos.Amount = "";
        var r = pos.SyncSaleTransaction();
        Assert.Equal(PcPosDll.Common.NoConnection, r.PcPosStatusCode);
        // An empty amount is reported back as "0".
        Assert.Equal("0", r.Amount);
        // The async sale with no connection still raises OnSaleResultEvent, carrying the same
        // status.
        r = Wait<PcPosTransactionResult>(h => pos.OnSaleResultEvent += h.Invoke, pos.AsyncSaleTransaction);
        Assert.Equal(PcPosDll.Common.NoConnection, r.PcPosStatusCode);
    }

    [Fact]
    public void AsyncSaleRaisesOnSaleResultEvent()
    {
        var pos = Control();
        pos.InvoiceNumber = "78";
        var r = Wait<PcPosTransactionResult>(h => pos.OnSaleResultEvent += h.Invoke, pos.AsyncSaleTransaction);
        Assert.Equal("12000", r.Amount);
        Assert.Equal("78", r.OptionalField);
    }

    [Fact]
    public void BillPaymentNeedsBillInfo()
    {
        var pos = Control();
        // Before SetBillInfo the bill payment answers with a nonzero status.
        Assert.NotEqual(0, pos.SyncBillPaymentTransaction().PcPosStatusCode);
        pos.SetBillInfo("1234", "5678");
        var r = Wait<PcPosTransactionResult>(h => pos.OnBillPaymentResultEvent += h.Invoke, pos.AsyncBillPaymentTransaction);
        Assert.Equal(0, r.PcPosStatusCode);
        // The two bill values come back joined by a comma.
        Assert.Equal("1234,5678", r.OptionalField);
    }

    [Fact]
    public void IdentifiedInquiriesCarryTheSaleId()
    {
        var pos = Control();
        Assert.True(pos.SetSaleId("S-9"));
        Assert.Equal("S-9", pos.SyncInquiriedIdentifiedTransaction().OptionalField);
        Assert.Equal("S-9", pos.SyncGovernmentInquiriedIdentifiedTransaction().OptionalField);
        var r = Wait<PcPosTransactionResult>(h => pos.OnGovernmentInquiriedIdentifiedResultEvent += h.Invoke,
            pos.AsyncGovernmentInquiriedIdentifiedTransaction);
        Assert.Equal("12000", r.Amount);
        r = Wait<PcPosTransactionResult>(h => pos.OnInquiriedIdentifiedResultEvent += h.Invoke, pos.AsyncInquiriedIdentifiedTransaction);
        Assert.Equal("S-9", r.OptionalField);
    }

    [Fact]
    public void CardInfoComesBackThroughSyncAndEvents()
    {
        var pos = Control();
        pos.SetCardInfo("6037991234567890");
        Assert.Equal("6037991234567890", pos.SyncCardInfo().CardInfo);
        var r = Wait<PcPosCardInfo>(h => pos.OnCardInfoResultEvent += h.Invoke, pos.AsyncCardInfo);
        Assert.Equal("6037991234567890", r.CardInfo);
        // StartGettingCardInfo also answers through OnCardInfoResultEvent; this Wait adds a second
        // handler beside the first.
        r = Wait<PcPosCardInfo>(h => pos.OnCardInfoResultEvent += h.Invoke, pos.StartGettingCardInfo);
        pos.StopGettingCardInfo();
        Assert.Equal(0, r.PcPosStatusCode);
        // TerminalId is expected as Ip and Port from Control(), joined by a colon.
        Assert.Equal("127.0.0.1:8888", r.TerminalId);
    }

    [Fact]
    public void LastTransactionsListTheNewestFirstAndUnknownTypeFallsBackToPcPos()
    {
        var pos = Control();
        pos.Amount = "100"; pos.SyncSaleTransaction();
        pos.Amount = "200"; pos.SyncSaleTransaction();
        // Asked for one log, only the newest sale, 200, comes back.
        var logs = pos.SyncLastTransactions(1, 99);
        Assert.Single(logs.TransactionLogs);
        Assert.Equal("200", logs.TransactionLogs[0].Amount);
        var r = Wait<PcPosLogResult>(h => pos.OnLogResultEvent += h.Invoke, () => pos.AsyncLastTransactions(5, 0));
        // Exactly the two sales made above on this control are listed.
        Assert.Equal(2, r.TransactionLogs.Length);
    }

    [Fact]
    public void SearchFindsATerminalListeningOnThePort()
    {
        // Port 0 lets the system pick a free port, read back on the next line.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var pos = Control();
        // The search answers with a JSON string through OnPosDiscoveryEvent.
        var json = Wait<string>(h => pos.OnPosDiscoveryEvent += h.Invoke, () => pos.PcPosSearchPos(port, 2000));
        listener.Stop();
        Assert.Contains("\"Port\":" + port, json);
    }

    [Fact]
    public void SerialPortsAreJoinedWithCommas()
    {
        Assert.Equal(string.Join(",", SerialPort.GetPortNames()), Control().GetSerialPort());
    }

    [Fact]
    public void MultiMerchantDataIsParsedAndMalformedValuesAreRefused()
    {
        var pos = Control();
        Assert.True(pos.SetMultiMerchantsData("1:5000,2:7000", 0));
        Assert.True(pos.SetMultiMerchantsData("T1", "M1", "IR01:5000", 0));
        // A value with no colon is refused.
        Assert.False(pos.SetMultiMerchantsData("15000", 0));
        // The four-argument form needs the colon in its third argument too.
        Assert.False(pos.SetMultiMerchantsData("T1", "M1", "IR01", 0));
    }

    [Fact]
    public void AbortStopsTheRunningSale()
    {
        var pos = Control();
        var r = Wait<PcPosTransactionResult>(h => pos.OnSaleResultEvent += h.Invoke,
            () => { pos.AsyncSaleTransaction(); pos.AbortOperation(); });
        Assert.NotEqual(0, r.PcPosStatusCode);
    }

    [Fact]
    public void ControlChecksItsSettings()
    {
        var pos = Control();
        pos.RetryTimeOut = "100, x ,300";
        // Spaces are trimmed and the non-number becomes 0.
        Assert.Equal("100,0,300", pos.RetryTimeOut);
        pos.ConnectionType = 0;
        pos.ConnectionType = 7;
        // 7 is ignored, leaving the 0 set just before.
        Assert.Equal(0, pos.ConnectionType);
        pos.ComPortName = "";
        // With ConnectionType 0 and an empty ComPortName the sale fails.
        Assert.NotEqual(0, pos.SyncSaleTransaction().PcPosStatusCode);
    }
}
