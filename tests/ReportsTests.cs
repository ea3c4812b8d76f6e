using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Sandough;
using Xunit;
using static Ui;

// The report jobs that run without SQL Server: b1_Shown's objstimal.load_report, which loads the receipt
// reports from the folder named by HKLM\software\cyvelin\pathsandogh (set here as an installer would).
// The code joins folder and file name with '\', so under Mono these run with MONO_IOMAP=all.
public class ReportsTests
{
    static void WithReportFolder(string folder, Action test)
    {
        using (var key = Registry.LocalMachine.CreateSubKey(@"software\cyvelin"))
        {
            var old = key.GetValue("pathsandogh");
            key.SetValue("pathsandogh", folder);
            try { test(); }
            finally { if (old == null) key.DeleteValue("pathsandogh", false); else key.SetValue("pathsandogh", old); }
        }
    }

    // The templates shipped from Sandough/reports sit beside Sandough.exe, the folder the value names.
    [Fact]
    public void LoadReportLoadsTheThreeReceiptReportsFromTheRegistryFolder()
    {
        WithReportFolder(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'), () =>
        {
            objstimal.load_report();
            Assert.True(objstimal.print1 && objstimal.print2 && objstimal.print3);
            Assert.NotNull(objstimal.stireport.Pages[0]);
            Assert.NotNull(objstimal.stireport2);
            Assert.NotNull(objstimal.stireport3);
        });
    }

    // A missing receipt template throws to b1_Shown's error block and leaves nothing to print with;
    // a missing template for printer 2 or 3 only turns that printer's report off.
    [Fact]
    public void MissingReceiptTemplateThrowsAndMissingPrinterTemplatesTurnTheirReportsOff()
    {
        string dir = Path.Combine(Path.GetTempPath(), "reportstests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            WithReportFolder(dir, () =>
            {
                Assert.Throws<FileNotFoundException>(() => objstimal.load_report());
                Assert.False(objstimal.print1);
                Assert.Null(objstimal.stireport);

                File.WriteAllText(Path.Combine(dir, "factor1.mrt"), "<Report><Page Name=\"Page1\" /></Report>");
                objstimal.load_report();
                Assert.True(objstimal.print1);
                Assert.False(objstimal.print2 || objstimal.print3);
                Assert.Null(objstimal.stireport2);
            });
        }
        finally { Directory.Delete(dir, true); }
    }

    // The sales-by-item report takes a Persian date, as Reportforoshprc does: 1403/07/31 (month 7
    // has 30 days) is refused before the database, though it reads as a Gregorian date.
    [Fact]
    public void SalesByItemRefusesADateThatIsNotPersian()
    {
        var f = new report_sum_numb();
        Find(f, "tb_dt").Text = "1403/07/31";
        Assert.Empty(Boxes(() => Click(f, "bt_show_Click")));
        Assert.Contains("نامعتبر", Find(f, "lb_msg").Text);
        f.Dispose();
    }

    // Without permission 207 the daily sales report says so and closes before it asks the server
    // for anything (with the server unreachable, a later step would add its own error report).
    [Fact]
    public void DailySalesReportClosesForAUserWithoutPermission()
    {
        globalvariables.chkerror = 10;   // the settings were read at login
        globalvariables.cup207 = false;
        var f = new Sandough.Forms.Reportforoshprc();
        var shown = Boxes(() => { f.Show(); Application.DoEvents(); });
        Assert.Contains("مجوز", Assert.Single(shown));
        Assert.True(f.IsDisposed);
    }
}
