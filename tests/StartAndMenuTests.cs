using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sandough;
using Xunit;

// The start (Program.Main's master → FrmLogin) and the rules of the login and menu windows that
// hold without SQL Server (app.config points at 127.0.0.1, where nothing listens).
public class StartAndMenuTests
{
    // Pumps messages until done() or the timeout, closing the message boxes the program raises on
    // the way (its own error reports, e.g. frm_appconfig_setting's server search under Mono).
    static void Pump(Func<bool> done, int seconds)
    {
        var t = new Timer { Interval = 100 };
        t.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                f.Close();
        };
        t.Start();
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        t.Stop();
    }

    static void Click(Form f, string handler) =>
        f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });

    static string Msg(Form f) => f.Controls.Find("lb_msg", true)[0].Text;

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

    [Fact]
    public void LoginRefusesNoUserAndEmptyPasswordBeforeTheDatabase()
    {
        var f = new FrmLogin();
        Click(f, "bt_ok_Click");
        Assert.Contains("نام كاربر", Msg(f));
        var users = new DataTable();
        users.Columns.Add("id", typeof(int));
        users.Columns.Add("nam");
        users.Rows.Add(1, "admin");
        f.cb_name.BindingContext = new BindingContext();
        f.cb_name.DisplayMember = "nam";
        f.cb_name.ValueMember = "id";
        f.cb_name.DataSource = users;
        Click(f, "bt_ok_Click");
        Assert.Contains("كلمه عبور", Msg(f));
        Assert.Null(Application.OpenForms["b1"]);
        f.Dispose();
    }

    [Fact]
    public void LockScreenStaysUntilThePasswordIsTyped()
    {
        var f = new Sandough.Forms.lock_scren();
        f.Show();
        Click(f, "bt_ok_Click");
        Assert.Contains("كلمه عبور", Msg(f));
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
        Click(f, "bt_ok_Click");
        Assert.Contains(expected, Msg(f));
        f.Dispose();
    }

    [Fact]
    public void SettingsRefuseAValueOfTheWrongTypeBeforeTheDatabase()
    {
        var f = new Sandough.Forms.setting(null);
        var till = (DataTable)typeof(Sandough.Forms.setting).GetField("dt_till", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        till.Rows[0]["val"] = "x";
        Click(f, "bt_save_Click");
        Assert.Contains("ps", Msg(f));
        f.Dispose();
    }
}
