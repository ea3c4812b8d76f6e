/*
 * Covers three parts of the Sandough program: a Setting written and read back through Registery,
 * the InputBox dialog answered by a timer, and the till-closing form on a client PC. The last test
 * changes the shared globalvariables chkerror and is_client and restores them in finally, so later
 * tests see the old values.
 */
using System.Linq;
using System.Windows.Forms;
using Sandough;
using Xunit;
using static Ui;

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
            // A Windows Forms timer ticks on the UI thread while InputBox.Show's modal loop runs.
            // It finds the form captioned "prompt", types into its text box and presses the named
            // button. It stops once it has acted.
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
        // Cancel returns "" even though "99" was typed.
        Assert.Equal("", Answer("Cancel", "99"));
    }

    // Closing the till on a client PC: with the server unreachable send_to_server says so and the
    // close stays locked.
    [Fact]
    public void ClientCloseStaysLockedWhenTheServerIsUnreachable()
    {
        long chkerror = globalvariables.chkerror;
        int client = globalvariables.is_client;
        globalvariables.chkerror = 10; // settings taken as loaded: close_Load reads no database
        globalvariables.is_client = 1;
        try
        {
            var c = new Sandough.Forms.close();
            Click(c, "close_Load");
            string stut = null;
            // Boxes closes the message boxes and the send_to_server window once its exit button is
            // enabled and its status text is set.
            Boxes(() => Click(c, "bt_chk_web_Click"), f =>
            {
                // Done once Shown has run: the exit button enabled again and the status written.
                if (f.Name != "send_to_server" || !Find(f, "bt_exit").Enabled) return false;
                stut = Find(f, "lb_stut").Text;
                return stut != "";
            });
            Assert.Equal("اتصال به سرور برقرار نشد", stut);
            // The close button stays disabled after the failed server check.
            Assert.False(Find(c, "bt_close").Enabled);
            c.Dispose();
        }
        finally
        {
            globalvariables.chkerror = chkerror;
            globalvariables.is_client = client;
        }
    }
}
