/*
 * xUnit tests that call static helpers of mainclass and s with fixed inputs and compare the
 * results; the tests share no state and can run in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sandough;
using Xunit;

// The number, text and date rules of mainclass and the focus colouring of s that the screens rest on.
public class CommonRulesTests
{
    /// <summary>
    /// "1200" keeps its zeros because it has no point, while "12.000" loses the point along with
    /// the zeros.
    /// </summary>
    [Theory]
    [InlineData("12.500", "12.5")]
    [InlineData("12.000", "12")]
    [InlineData("1200", "1200")]
    [InlineData(".50", ".50")]
    [InlineData(" . ", ".")]
    public void CutPerDropsTrailingZeros(string value, string expected) => Assert.Equal(expected, mainclass.cut_per(value));

    [Fact]
    public void CutPer2RoundsUpToOneDecimal() => Assert.Equal("12.4", mainclass.cut_per_2("12.34"));

    [Theory]
    [InlineData("1234567", "1,234,567")]
    [InlineData("12.5", "12.5")]
    [InlineData("abc", "abc")]
    public void NumFormatGroupsWholeNumbers(string value, string expected) => Assert.Equal(expected, mainclass.num_format(value));

    [Fact]
    public void IsNumericRefusesTextAndNegativesWhenAsked()
    {
        // A fourth argument of 1 refuses negatives; with 0, "-3" passes, but "3a" still fails.
        Assert.True(mainclass.IsNumeric("0", "", 0, 1));
        Assert.False(mainclass.IsNumeric("-3", "", 0, 1));
        Assert.True(mainclass.IsNumeric("-3", "", 0, 0));
        Assert.False(mainclass.IsNumeric("3a", "", 0, 0));
    }

    [Fact]
    public void NzAndUchNormaliseText()
    {
        // Null or whitespace-only input gives the fallback; any other text comes back unchanged,
        // leading space included.
        Assert.Equal("x", mainclass.Nz("  ", "x"));
        Assert.Equal("x", mainclass.Nz(null, "x"));
        Assert.Equal(" a", mainclass.Nz(" a", "x"));
        Assert.Equal("ابA", mainclass.uch("آب a"));
    }

    /// <summary>
    /// 21 March 2023 is Persian new year 1402; month and day come back unpadded.
    /// </summary>
    [Fact]
    public void ToShamsiDateGivesThePersianDate() => Assert.Equal("1402/1/1", mainclass.ToShamsiDate(new DateTime(2023, 3, 21)));

    [Fact]
    public void EnterPaintsOnlyTheExactControlTypes()
    {
        var box = new Janus.Windows.GridEX.EditControls.EditBox();
        var rounded = new roundedtextbox();
        var before = rounded.BackColor;
        s.enter(box);
        s.enter(rounded);
        s.enter(null);
        // Only the EditBox is expected to turn Lavender; the roundedtextbox keeps its colour, and
        // null must not throw.
        Assert.Equal(Color.Lavender, box.BackColor);
        Assert.Equal(before, rounded.BackColor);
    }
}
