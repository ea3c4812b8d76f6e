using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Sandough;
using Xunit;
using static Ui;

// Rules of the built copies of the repeated classes (shared/merge.md) that run without SQL Server.
// main and sync_with_server are internal to Sandough, so they are reached by name.
public class MergedClassesTests
{
    static readonly Assembly App = typeof(b1).Assembly;

    // Scale labels and barcodes are checked with the EAN-13 check digit (weights 1,3 over the first 12 digits).
    [Theory]
    [InlineData("4006381333931", true)]
    [InlineData("4006381333932", false)]
    [InlineData("400638133393", false)]
    public void Ean13CheckDigit(string barcode, bool valid) => Assert.Equal(valid, (bool)Call("main", "is_ean13", barcode));

    // Typed Persian dates are normalised to yyyy/mm/dd: day-first input is turned round, a two-digit year
    // gets 13 in front, and a month over 12 or a third slash gives "".
    [Theory]
    [InlineData("1402/5/7", "1402/05/07")]
    [InlineData("7/5/1402", "1402/05/07")]
    [InlineData("75/5/7", "1375/05/07")]
    [InlineData("1402/13/01", "")]
    [InlineData("1402/1/1/1", "")]
    public void MachdateNormalisesPersianDates(string typed, string expected) => Assert.Equal(expected, (string)Call("main", "machdate", typed));

    // isdatep accepts both orders but checks the day against the Persian month: months 7-12 have 30 days.
    [Theory]
    [InlineData("1402/06/31", true)]
    [InlineData("31/06/1402", true)]
    [InlineData("1402/07/31", false)]
    [InlineData("1402/6/31", false)]
    public void IsdatepChecksPersianMonthLengths(string dat, bool valid) => Assert.Equal(valid, (bool)Call("main", "isdatep", dat));

    [Fact]
    public void Isdatep1ReportsTheOrderAndRejectsLetters()
    {
        var args = new object[] { "1402/06/31", 0 };
        Assert.True((bool)Call("main", "isdatep1", args));
        Assert.Equal(1, args[1]);
        args = new object[] { "14a2/06/31", 0 };
        Assert.False((bool)Call("main", "isdatep1", args));
        Assert.Equal(-5, args[1]);
    }

    [Fact]
    public void PtoeTurnsPersianNewYearIntoTheGregorianDate() =>
        Assert.Equal(new DateTime(2023, 3, 21), (DateTime)Call("main", "ptoe", "1402/01/01"));

    // A scale flag that is not a number is no scale label; the database is not asked.
    [Fact]
    public void NonNumericScaleFlagIsNoScale() => Assert.Equal(0, (int)Call("main", "chk_flag_scale", "ab"));

    // With the central server unreachable (the program's App.config, which the tests use as Tests.dll.config,
    // names 127.0.0.1, where no SQL Server listens) the partial upload finishes at once and leaves failure in
    // both flags that b1's timer polls.
    [Fact]
    public void PartialUploadWithNoServerReportsFailureAndCompletes()
    {
        var snd = Activator.CreateInstance(App.GetType("Sandough.sync_with_server", true));
        var t = snd.GetType();
        t.GetField("is_comp").SetValue(snd, false);
        System.Threading.Tasks.Task.Run(() => t.GetMethod("send_partial_idcasttmp").Invoke(snd, null));
        var sw = Stopwatch.StartNew();
        while (!(bool)t.GetField("is_comp").GetValue(snd) && sw.ElapsedMilliseconds < 20000) Thread.Sleep(20);
        Assert.True((bool)t.GetField("is_comp").GetValue(snd));
        Assert.False((bool)t.GetField("resall").GetValue(snd));
        Assert.False((bool)t.GetField("server_is_ok").GetValue(snd));
    }

    // The goods-group download of the same sync, with neither database reachable, reports failure
    // to the sync instead of throwing out of it.
    [Fact]
    public void GoodsGroupDownloadWithNoDatabaseReportsFailure()
    {
        var snd = Activator.CreateInstance(App.GetType("Sandough.sync_with_server", true));
        var results = new object[2];
        Boxes(() =>
        {
            results[0] = snd.GetType().GetMethod("get_kala_group").Invoke(snd, null);
            results[1] = snd.GetType().GetMethod("get_kala_group2").Invoke(snd, null);
        });
        Assert.Equal(new object[] { false, false }, results);
    }

    // b1's overall balance: an 8-letter (creditor) label turns the stored balance negative before the receipt
    // is added; the sign is then carried by the label and the amount is shown grouped.
    [Theory]
    [InlineData("بستانکار", "1000", "300", "700", "بستانکار")]
    [InlineData("بستانکار", "100", "300", "200", "بدهکار")]
    [InlineData("بدهکار", "1000", "300", "1,300", "بدهکار")]
    public void SaleFormOverallBalance(string tsh, string mand, string payable, string total, string totalLabel)
    {
        using (var f = new b1())
        {
            f.lbl_tsh.Text = tsh;
            f.tb_mand.Text = mand;
            f.tb_mabpardakht.Text = payable;
            typeof(b1).GetMethod("refresh_mand_kol", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
            Assert.Equal(total, f.tb_mand_kol.Text);
            Assert.Equal(totalLabel, f.lbl_tsh_kol.Text);
        }
    }
}
