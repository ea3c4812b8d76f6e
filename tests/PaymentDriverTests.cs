using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static Ui;

// The card-reader drivers that send_to_pos.send picks by pc_pos.id_dll, called with the arguments it
// passes them, against the stand-in SDKs in stubs/ (or a listener of the test's own for the driver that
// opens its own socket). The drivers are internal classes, so they are reached by name.
public class PaymentDriverTests
{
    // Calls a driver the way send_to_pos.send does. None of the paths tested shows a message box; one that
    // does (a broken path) fails the test instead of waiting for a user.
    static bool Run(string type, string method, params object[] args)
    {
        bool paid = false;
        Assert.Empty(Boxes(() => paid = (bool)Call(type, method, args), f => f.Modal && !f.InvokeRequired));
        return paid;
    }

    static bool Send(string type, params object[] args) { return Run(type, "send", args); }

    // id_dll 2 and 14 (Mellat): TCP on 1024 with a formatted amount, or serial.
    [Fact]
    public void MellatApprovesOverTcpAndSerial()
    {
        Assert.True(Send("send_to_malat_dont_net3", "127.0.0.1", 1024, "1,250,000", "0", "", "", 0));
        Assert.True(Send("send_to_malat_dont_net3", "", 3, "12000", "9600", "", "", 0));
    }

    // id_dll 5 (Asan Pardakht), sink 1: waits for the reader's answer. (Sink 0 hands the payment to a
    // handler that ignores the answer and returns true whatever happens.)
    [Fact]
    public void AsanPardakhtApproves()
    {
        Assert.True(Send("send_to_asanpardakht", "127.0.0.1", "77", "12000", "", "", 1));
    }

    // id_dll 1 (Saman): the amount goes out as an XML receipt on the COM port.
    [Fact]
    public void SamanApprovesTheReceipt()
    {
        Assert.True(Send("send_to_saman", 3, 12000m, "", "", 0));
    }

    [Fact]
    public void SamanReceiptCarriesTheAmountAsFirstItemAmount1AndTotalFee()
    {
        var doc = new XmlDocument();
        doc.LoadXml((string)Call("send_to_saman", "GetXML", 12000m));
        string[] names = doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name).ToArray();
        Assert.Equal(new[] { "Item1", "Value1", "Printed1", "Item2", "Value2", "Printed2", "Amount1", "Amount2", "TotalFee", "PrgVer" }, names);
        Assert.Equal("12000", doc.SelectSingleNode("/ROOT/Value1").InnerText);
        Assert.Equal("12000", doc.SelectSingleNode("/ROOT/Amount1").InnerText);
        Assert.Equal("12000", doc.SelectSingleNode("/ROOT/TotalFee").InnerText);
        Assert.Equal("0", doc.SelectSingleNode("/ROOT/Value2").InnerText);
    }

    // id_dll 3 (Sadad): the sale runs asynchronously; the reader's answer carries the amount without commas.
    [Fact]
    public void SadadSendsTheAmountWithoutCommas()
    {
        var pos = (PcPosDll.PcPosBusiness)Assembly.Load("Sandough").GetType("Sandough.send_to_sedad").GetField("PcPos").GetValue(null);
        PcPosDll.PosResult result = null;
        var answered = new ManualResetEventSlim();
        pos.OnSaleResult += (s, r) => { result = r; answered.Set(); };
        Assert.True(Run("send_to_sedad", "send_new", "127.0.0.1", 8888, "12,000", true, 3, "", "", 0));
        Assert.True(answered.Wait(5000), "no answer from the reader");
        Assert.Equal(0, result.PcPosStatusCode);
        Assert.Equal("12000", result.Amount);
    }

    // id_dll 10 (Fanava): approved only with reason 00, action 01 and a 12-digit RRN.
    [Fact]
    public void FanavaApproves()
    {
        Assert.True(Send("send_fanava", "115200", 3, "12000", 1, "", "", 0));
    }

    // id_dll 11 (Saman SSP1126): baud "0" is the LAN; a COM port this machine lacks fails without a message.
    [Theory, InlineData("0", 0, true), InlineData("0", 1, true), InlineData("9600", 0, false)]
    public void SamanSsp1126(string baud, int sink, bool paid)
    {
        Assert.Equal(paid, Send("send_saman_new_ssp1126", baud == "0" ? "net" : "com", 99, "127.0.0.1", 12000m, baud, "", "", sink, ""));
    }

    // id_dll 15 (Saman protocol 2) on the LAN: sink 1 waits for the answer, sink 0 only sends the amount.
    [Theory, InlineData(1), InlineData(0)]
    public void SamanProtocol2Approves(int sink)
    {
        Assert.True(Send("send_to_saman_protocol2", "lan", 3, "127.0.0.1", 12000m, "0", "", "", sink));
    }

    // id_dll 8 (Mabna Card): typ 1 is TCP on 8020, 0 is serial.
    [Fact]
    public void MabnaApprovesOverTcpAndSerial()
    {
        Assert.True(Send("mabna_kart", 1, "127.0.0.1", 12000m, 3, "", "12345678", 0));
        Assert.True(Send("mabna_kart", 0, "", 12000m, 3, "", "12345678", 0));
    }

    // id_dll 17 (Sepehr / Saderat).
    [Fact]
    public void SaderatApproves()
    {
        Assert.True(Send("send_to_sadrat", 3, "127.0.0.1", "0", 12000m));
    }

    // id_dll 6 (Iran Kish), sink 1: the reader's response decides; a refused amount gives false with no
    // message. (Sink 0 returns before the answer, true whatever it is.)
    [Theory]
    [InlineData(false, "12,000", true)]
    [InlineData(true, "12000", true)]
    [InlineData(false, "0", false)]
    public void IranKish(bool serial, string amount, bool paid)
    {
        Assert.Equal(paid, Send("send_to_iran_kish", serial, "SN1", "ACC1", "TERM1", "3", "127.0.0.1", amount, 1));
    }

    // id_dll 13 (Parsian): success only when the parsed reply starts with "00".
    [Theory, InlineData("12000", true), InlineData("0", false)]
    public void ParsianNewReadsTheReplyCode(string amount, bool paid)
    {
        Assert.Equal(paid, Send("send_to_parsian_new", "127.0.0.1", 1362, amount, "0", "", "", 0, "com3"));
    }

    static string Field(string value) { return value.Length.ToString("00") + value; }

    static string NovinReply(string responseCode)
    {
        return "@@PNA@@" + Field("12345678") + Field("000123") + Field("250101000123") + Field("000007") + Field("1")
            + Field(responseCode) + Field("603799******1234") + Field("20250101120000");
    }

    // id_dll 12 (Pardakht Novin) over TCP on port 9053 of the address given: an approved start is
    // followed by the amount message, and the reply to that says whether the card paid.
    [Theory, InlineData("0", "0", true), InlineData("99", "0", false), InlineData("0", "55", false)]
    public void PardakhtNovinAnswersFromTheReadersReplies(string code, string paymentCode, bool paid)
    {
        var listener = new TcpListener(IPAddress.Loopback, 9053);
        listener.Start();
        var received = new StringBuilder();
        var reader = new Thread(() =>
        {
            try
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var buffer = new byte[1024];
                    int n = stream.Read(buffer, 0, buffer.Length);
                    received.Append(Encoding.ASCII.GetString(buffer, 0, n)).Append('|');
                    var reply = Encoding.ASCII.GetBytes(NovinReply(code));
                    stream.Write(reply, 0, reply.Length);
                    if (code != "0") return;
                    n = stream.Read(buffer, 0, buffer.Length);
                    received.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    reply = Encoding.ASCII.GetBytes(NovinReply(paymentCode));
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception) { }
        }) { IsBackground = true };
        reader.Start();
        try
        {
            Assert.Equal(paid, Send("send_pardakht_novin", "12000", "127.0.0.1", "3", "0", 0));
            reader.Join(5000);
        }
        finally { listener.Stop(); }
        Assert.StartsWith("@@PNA@@", received.ToString());
        Assert.Equal(code == "0", received.ToString().Contains("|@@PNA@@01100" + Field("12000")));
    }

    [Fact]
    public void PardakhtNovinParsesTheReplyFieldsAndRejectsOthers()
    {
        Func<string, Func<string, object>> parse = reply =>
        {
            var r = Call("send_pardakht_novin", "Parse", reply);
            return name => r.GetType().GetField(name).GetValue(r);
        };
        var ok = parse(NovinReply("55"));
        Assert.Equal(new object[] { true, "12345678", "000123", "250101000123", "000007", 1, 55, "603799******1234", "20250101120000" },
            new[] { "valid", "TerminalId", "STAN", "RNN", "BatchNumber", "responseType", "responseCode", "pan", "Time" }.Select(ok));
        Assert.False((bool)parse("XXPNA@@0812345678")("valid"));
        Assert.False((bool)parse(NovinReply("0").Substring(0, 30))("valid"));
    }
}
