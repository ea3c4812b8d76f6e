using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sandough;
using Xunit;
using static Ui;

// The start (Program.Main's master → FrmLogin) and the rules of the login and menu windows that
// hold without SQL Server (app.config points at 127.0.0.1, where nothing listens).
public class StartAndMenuTests
{
    // Pumps messages until done() or the timeout, closing message boxes.
    static void Pump(Func<bool> done, int seconds) => Boxes(() =>
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
    });

    static string Msg(Form f) => Find(f, "lb_msg").Text;

    [Fact]
    public void StartReachesTheLoginsConnectionReportAndTheConnectionForm()
    {
        var m = new master();
        m.Show();
        try
        {
            Pump(() => Application.OpenForms["frm_appconfig_setting"] != null, 60);
            var login = (FrmLogin)Application.OpenForms["FrmLogin"];
            Assert.NotNull(login);
            Assert.Same(m, login.MdiParent);
            Assert.Equal("1", login.tb_err.Text);
            Assert.Contains("سرور", Msg(login));
            Assert.False(Find(login, "bt_ok").Enabled);
            Assert.Same(m, Application.OpenForms["frm_appconfig_setting"].MdiParent);
            Assert.False(m.menuStrip1.Enabled);
        }
        finally
        {
            m.flag_clmaster = false;
            m.Close();
            m.Dispose();
        }
    }

    // An empty password goes to the check like any other (cup2 and chkpass accept any text); with
    // the server unreachable chkpass reports the error and the password counts as wrong.
    [Fact]
    public void LoginRefusesNoUserBeforeTheDatabaseAndChecksAnEmptyPassword()
    {
        var f = new FrmLogin();
        Assert.Empty(Boxes(() => Click(f, "bt_ok_Click")));
        Assert.Contains("نام كاربر", Msg(f));
        var users = new DataTable();
        users.Columns.Add("id", typeof(int));
        users.Columns.Add("nam");
        users.Rows.Add(1, "admin");
        f.cb_name.BindingContext = new BindingContext();
        f.cb_name.DisplayMember = "nam";
        f.cb_name.ValueMember = "id";
        f.cb_name.DataSource = users;
        Assert.NotEmpty(Boxes(() => Click(f, "bt_ok_Click")));
        Assert.Contains("اشتباه", Msg(f));
        Assert.Null(Application.OpenForms["b1"]);
        f.Dispose();
    }

    [Fact]
    public void LockScreenStaysUntilThePasswordIsTyped()
    {
        var f = new Sandough.Forms.lock_scren();
        f.Show();
        Boxes(() => Click(f, "bt_ok_Click"));
        Assert.Contains("اشتباه", Msg(f));
        f.Close();
        Assert.True(f.Visible && !f.IsDisposed);
        typeof(Sandough.Forms.lock_scren).GetField("unlocked", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, true);
        f.Close();
        Assert.True(f.IsDisposed);
    }

    [Theory]
    [InlineData("", "", "جديد را وارد")]
    [InlineData("new1", "new2", "يكسان نيست")]
    public void NewPasswordRefusesEmptyOrUnrepeatedBeforeTheDatabase(string n1, string n2, string expected)
    {
        var f = new Sandough.Forms.newpassword();
        f.Controls["tb_new"].Text = n1;
        f.Controls["tb_new2"].Text = n2;
        Assert.Empty(Boxes(() => Click(f, "bt_ok_Click")));
        Assert.Contains(expected, Msg(f));
        f.Dispose();
    }

    // After a failed load Save sends nothing (no error report from the procedures) and says so; a
    // value of the wrong type is refused first.
    [Fact]
    public void SettingsWriteNothingAfterAFailedLoadAndRefuseAValueOfTheWrongType()
    {
        var f = new Sandough.Forms.setting(null);
        Assert.NotEmpty(Boxes(() => f.Show()));
        Assert.Empty(Boxes(() => Click(f, "bt_save_Click")));
        Assert.Contains("خوانده نشد", Msg(f));
        var till = (DataTable)typeof(Sandough.Forms.setting).GetField("dt_till", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        till.Rows[0]["val"] = "x";
        Assert.Empty(Boxes(() => Click(f, "bt_save_Click")));
        Assert.Contains("ps", Msg(f));
        f.Dispose();
    }

    [Fact]
    public void CardReadersWriteNothingAfterAFailedLoad()
    {
        var f = new Sandough.Forms.pc_pos();
        Assert.NotEmpty(Boxes(() => f.Show()));
        var saved = Boxes(() => Click(f, "bt_save_Click"));
        Assert.Contains("خوانده نشد", Assert.Single(saved));
        Assert.True(f.Visible);
        f.Dispose();
    }

    // A failed save of the scales switch leaves the window open and the switch b1 reads unchanged.
    [Fact]
    public void ScalesKeepTheSwitchWhenTheSaveFails()
    {
        var f = new Sandough.Forms.trazo();
        Boxes(() => f.Show());
        globalvariables.tarazoo = 0;
        ((CheckBox)f.Controls["chk_tarazo"]).Checked = true;
        Assert.Contains(Boxes(() => Click(f, "bt_save_Click")), t => t.Contains("2261"));
        Assert.Equal(0, globalvariables.tarazoo);
        Assert.True(f.Visible);
        f.Dispose();
    }

    // Without the site scripts (php) the receive reports its failure and claims no receipt.
    [Fact]
    public void InternetInvoicesReportAFailedReceive()
    {
        var f = new Sandough.Forms.get_site();
        Boxes(() => f.Show());
        Assert.Contains(Boxes(() => Click(f, "bt_get_Click")), t => t.Contains("2271"));
        Assert.Equal("", Find(f, "lb_stut").Text);
        f.Dispose();
    }

    // Every form's Load reads the settings (s.frm_load); with the server unreachable that read
    // reports the failure and ends, and the form goes on loading.
    [Fact]
    public void FormsLoadWhenTheSettingsCannotBeRead()
    {
        globalvariables.chkerror = 0;
        using (var f = new Form())
            Assert.NotEmpty(Boxes(() => s.frm_load(f)));
    }
}
