/*
 * Drives the sale-screen dialogs by typing into their boxes and pressing OK or Save, then checks
 * three things: how many message boxes the press raised, the DialogResult it left, and the value
 * handed back. Press fills the boxes, then clicks inside Ui.Boxes, which closes each box and
 * collects its text. A refused entry shows as one box and a DialogResult other than OK. An
 * accepted one shows as no box, OK, and the value in Tag or id.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sandough.Forms;
using Xunit;
using static Ui;

// The sale-screen dialogs cast, fishlist, get_takh, frm_hazhaml, frm_mamor_pakhsh, prc_s and newcast.
// Their checks run before any SQL, so no test reaches the database.
public class SaleScreenDialogsTests
{
    // Presses the named button with the boxes typed first; returns how many message boxes it raised.
    static int Press(Form f, string button, params string[] boxAndText)
    {
        // boxAndText is read in name-then-text pairs, so its length must be even; an odd count
        // indexes past the end. Example: "tb_nam", "", "tb_price", "1000" sets two boxes at i = 0
        // and i = 2.
        for (int i = 0; i < boxAndText.Length; i += 2)
            Find(f, boxAndText[i]).Text = boxAndText[i + 1];
        // The form is never shown, so the click runs its handler at once; the result is the number
        // of box texts Boxes gathered.
        return Boxes(() => Click(Find(f, button))).Count;
    }

    [Fact]
    public void DeliveryChargeReturnsTheTypedAmountInTag()
    {
        var f = new frm_hazhaml("0");
        // The padded " 25000 " comes back as "25000" in Tag, so the entry is trimmed before it is
        // stored.
        Assert.Equal(0, Press(f, "bt_ok", "tb_mablagh", " 25000 "));
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.Equal("25000", f.Tag);
    }

    [Fact]
    public void CourierPickReturnsTheChosenId()
    {
        var dt = new DataTable();
        dt.Columns.Add("nam");
        dt.Columns.Add("id", typeof(int));
        dt.Rows.Add("علی", 4);
        dt.Rows.Add("رضا", 9);
        var f = new frm_mamor_pakhsh();
        var list = (ListBox)Find(f, "lst_mamor");
        list.DisplayMember = "nam";
        list.ValueMember = "id";
        list.DataSource = dt;
        // Index 1 is the row "رضا", whose id column holds 9; f.id below must therefore come from
        // the bound ValueMember.
        list.SelectedIndex = 1;
        Assert.Equal(0, Press(f, "bt_ok"));
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.Equal(9, f.id);
    }

    [Fact]
    public void DeliveryChargeRefusesAnEntryThatIsNotAnAmount()
    {
        var f = new frm_hazhaml("0");
        Assert.Equal(1, Press(f, "bt_ok", "tb_mablagh", "-500"));
        Assert.NotEqual(DialogResult.OK, f.DialogResult);
        Assert.Null(f.Tag);
    }

    // ".x" is the percentage form; more than 100 % (or more than the receipt total) is refused too.
    [Theory]
    [InlineData("")]
    [InlineData("abc")]
    [InlineData(".150")]
    public void DiscountRefusesAnEmptyNonNumericOrTooLargeEntry(string typed)
    {
        var f = new get_takh(12);
        // ".150" asks for 150 %, over the 100 % limit.
        Assert.Equal(1, Press(f, "bt_ok", "tb_takh", typed));
        Assert.NotEqual(DialogResult.OK, f.DialogResult);
    }

    // Accounts below 21 belong to the tills (the rule cast2 applies too).
    [Theory]
    [InlineData("abc")]
    [InlineData("5")]
    public void CustomerPickRefusesAnEntryThatIsNotACustomerAccount(string typed)
    {
        var f = new cast();
        // "5" is numeric but below 21, so only the account rule can refuse it.
        Assert.Equal(1, Press(f, "bt_ok", "tb_shhesab_cast", typed));
        Assert.NotEqual(DialogResult.OK, f.DialogResult);
    }

    [Fact]
    public void ListsRefuseOkWithNothingChosen()
    {
        var couriers = new frm_mamor_pakhsh();
        var receipts = new fishlist(null);
        Assert.Equal(1, Press(couriers, "bt_ok"));
        Assert.Equal(1, Press(receipts, "bt_ok"));
        // With no courier chosen, id keeps its default of 0.
        Assert.Equal(0, couriers.id);
        Assert.NotEqual(DialogResult.OK, couriers.DialogResult);
        Assert.NotEqual(DialogResult.OK, receipts.DialogResult);
    }

    [Theory]
    [InlineData("", "1000")]
    [InlineData("شیر", "abc")]
    public void NewItemNeedsANameAndANumericPrice(string name, string price)
    {
        var f = new prc_s(null);
        Assert.Equal(1, Press(f, "bt_save", "tb_nam", name, "tb_price", price));
        Assert.NotEqual(DialogResult.OK, f.DialogResult);
    }

    [Theory]
    [InlineData("", "")]
    [InlineData("علی", "12345")]
    public void NewCustomerNeedsANameAndAnElevenDigitMobile(string name, string tel)
    {
        var f = new newcast();
        // "12345" has five digits, not the eleven required.
        Assert.Equal(1, Press(f, "bt_save", "tb_nam", name, "tb_tel", tel));
        Assert.NotEqual(DialogResult.OK, f.DialogResult);
    }
}
