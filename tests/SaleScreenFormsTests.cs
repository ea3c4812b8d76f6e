using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sandough;
using Sandough.Forms;
using Xunit;

public class SaleScreenFormsTests
{
    // Raises Click the way a press does (Button.OnClick also sets the form's DialogResult).
    static void Click(Control c) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

    static Control Find(Control parent, string name) => parent.Controls.Find(name, true)[0];

    [Theory]
    [InlineData("12+3=", "15")]
    [InlineData("9-4×3=", "15")]
    [InlineData("2+×5=", "10")]
    [InlineData("10÷4=", "2.5")]
    [InlineData("125←+1=", "13")]
    [InlineData("5÷0=", "خطا")]
    public void CalculatorWorksThePressedKeys(string keys, string shown)
    {
        using (var calc = new Calculator.frmMain())
        {
            calc.Show();
            foreach (char k in keys)
                calc.Controls.OfType<Button>().First(b => b.Text == k.ToString()).PerformClick();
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
            Assert.False(kb.Controls[0].CanSelect);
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
        Assert.All(bts, b => Assert.InRange(b.Right, 1, 390));
        Assert.True(bts[1].Top < bts[3].Top && bts[0].Left > bts[1].Left);
        hot.dt = dt.Clone();
        hot.refrsh_c();
        Assert.Empty(hot.Controls);
    }

    [Fact]
    public void RoundedButtonCutsItsCorners()
    {
        var b = new RoundedButton { Size = new System.Drawing.Size(60, 50) };
        Assert.False(b.Region.IsVisible(1, 1));
        Assert.True(b.Region.IsVisible(30, 25));
    }

    [Theory]
    [InlineData("")]
    [InlineData("abc")]
    [InlineData("0")]
    [InlineData("-2")]
    public void QuantityFormRefusesAnEntryThatIsNotAPositiveNumber(string typed)
    {
        using (var f = new numbs(null))
        {
            f.tb_tedaddarkhasti.Text = typed;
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

    [Fact]
    public void CardReaderListSendsNothingUntilAReaderIsChosen()
    {
        using (var p = new pos_list(250000, 12))
        {
            Click(Find(p, "bt_send"));
            Assert.NotEqual("", Find(p, "lbl_msg").Text);
            Assert.Equal(DialogResult.None, p.DialogResult);
            Assert.Equal(0, p.sink);
        }
    }
}
