using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Sandough;
using Sandough.Forms;
using Xunit;
using static Ui;

public class SaleScreenFormsTests
{
    // Each key is pressed where a mouse would hit it, in the middle of the key as laid out.
    [Theory]
    [InlineData("1.5+1×3=", "7.5")]
    [InlineData("2+×5=", "10")]
    [InlineData("125←+1=", "13")]
    [InlineData("5÷0=", "خطا")]
    public void CalculatorWorksThePressedKeys(string keys, string shown)
    {
        using (var calc = new Calculator.frmMain())
        {
            calc.Show();
            foreach (char k in keys)
            {
                var b = calc.Controls.OfType<Button>().First(c => c.Text == k.ToString()).Bounds;
                ((Button)calc.GetChildAtPoint(new System.Drawing.Point(b.X + b.Width / 2, b.Y + b.Height / 2))).PerformClick();
            }
            Assert.Equal(shown, Find(calc, "tb_display").Text);
        }
    }

    [Fact]
    public void OnScreenKeyboardTypesIntoTheFocusedTextBox()
    {
        using (var f = new Form())
        {
            var tb = new TextBox();
            var kb = new keybord345 { Dock = DockStyle.Bottom, Height = 160 };
            f.Controls.Add(tb);
            f.Controls.Add(kb);
            f.Show();
            f.ActiveControl = tb;
            foreach (string k in new[] { "س", "ل", "ا", "م", "م", "←", "␣", "2" })
                Click(kb.Controls.Cast<Control>().First(c => c.Text == k));
            Assert.Equal("سلام 2", tb.Text);
        }
    }

    // With b1's goods grid focused, a Persian letter goes to the grid's KeyPress, where the goods search starts.
    [Fact]
    public void OnScreenKeyboardStartsTheGoodsSearch()
    {
        using (var f = new b1())
        {
            f.ActiveControl = Find(f, "dg_Allgoods");
            Assert.Empty(Boxes(() => Click(Find(f, "keybord3451").Controls.Cast<Control>().First(c => c.Text == "س"))));
            Assert.Equal("س", Find(f, "txtSearch").Text);
        }
    }

    [Fact]
    public void HotItemsPanelShowsOneButtonPerItemWithinItsWidth()
    {
        var dt = new DataTable();
        dt.Columns.Add("id", typeof(int));
        dt.Columns.Add("nam");
        foreach (var n in new[] { "نان", "شیر", "ماست", "پنیر" }) dt.Rows.Add(dt.Rows.Count + 1, n);
        var hot = new UserControl1 { dt = dt, wp = 390, hp = 100 };
        hot.refrsh_c();
        var bts = hot.Controls.Cast<Control>().ToList();
        Assert.Equal(new[] { "نان", "شیر", "ماست", "پنیر" }, bts.Select(b => b.Text));
        Assert.Equal(new object[] { 1, 2, 3, 4 }, bts.Select(b => b.Tag));
        hot.dt = dt.Clone();
        hot.refrsh_c();
        Assert.Empty(hot.Controls);
    }

    [Fact]
    public void QuantityFormRefusesAnEntryThatIsNotAPositiveNumber()
    {
        using (var f = new numbs(null))
        {
            f.tb_tedaddarkhasti.Text = "0";
            Click(Find(f, "bt_ok"));
            Assert.NotEqual("", Find(f, "lbl_msg").Text);
            Assert.Equal(DialogResult.None, f.DialogResult);
        }
    }

    [Fact]
    public void LineAndPriceFormsRefuseANonNumericPrice()
    {
        using (var e = new edit_numbs(null))
        using (var c = new chprice(null))
        {
            Find(e, "tb_numb").Text = "2";
            Find(e, "tb_price").Text = "abc";
            Click(Find(e, "bt_ok"));
            Assert.NotEqual("", Find(e, "lbl_msg").Text);
            Find(c, "tb_price1").Text = "";
            Click(Find(c, "bt_ok"));
            Assert.NotEqual("", Find(c, "lbl_msg").Text);
            Assert.Equal(DialogResult.None, e.DialogResult);
            Assert.Equal(DialogResult.None, c.DialogResult);
        }
    }

    // A keypad digit takes the place of the selected digits only: the card box's "100" with "00"
    // selected becomes "15", and the cash box's "1010" with the first "10" selected becomes "510".
    [Theory]
    [InlineData("tb_paybank", 1, "100", "15")]
    [InlineData("tb_paynaghd", 0, "1010", "510")]
    public void PaymentKeypadReplacesOnlyTheSelection(string box, int start, string text, string shown)
    {
        using (var owner = new b1())
        using (var pay = new paytmp(owner))
        {
            var tb = (TextBox)Find(pay, box);
            Click(pay, box + "_Enter");
            tb.Text = text;
            tb.Select(start, 2);
            Click(Find(pay, "button6"));
            Assert.Equal(shown, tb.Text);
        }
    }

    // A receipt line that the database does not store (no SQL Server listens at 127.0.0.1) is
    // thrown to b1's addtoprctmp2, which reports it and stops, instead of going missing.
    [Fact]
    public void ReceiptLineThatIsNotStoredIsReported() =>
        Assert.Throws<System.Data.SqlClient.SqlException>(() => Call("run_sp", "runsp_Addtoprctmp",
            5, 1m, 1, 1000m, 1, 1000m, 1L, 1, 0, 1, 0m, 0, 0, DateTime.Now, 0d, 0d));
}
