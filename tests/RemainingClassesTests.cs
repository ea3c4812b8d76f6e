using System.Linq;
using System.Windows.Forms;
using Sandough;
using Xunit;

public class RemainingClassesTests
{
    [Fact]
    public void IranKishSettingRoundTripsThroughTheRegistry()
    {
        Registery.Register(new Setting { SerialNo = "S1", TerminalId = "T2", BankCode = "17" });
        var back = Registery.Load();
        Assert.Equal("S1", back.SerialNo);
        Assert.Equal("T2", back.TerminalId);
        Assert.Equal("17", back.BankCode);
    }

    [Fact]
    public void InputBoxReturnsWhatWasTypedAndEmptyOnCancel()
    {
        string Answer(string button, string typed)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Text == "prompt");
                if (f == null) return;
                t.Stop();
                f.Controls.OfType<TextBox>().Single().Text = typed;
                f.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            };
            t.Start();
            return InputBox.Show("number", "prompt");
        }
        Assert.Equal("12-4", Answer("OK", "12-4"));
        Assert.Equal("", Answer("Cancel", "99"));
    }
}
