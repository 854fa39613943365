/*
 * Tests the date boxes by setting their text on a shown form and calling ValidateChildren, which
 * runs their checks as leaving the box would. ValidationError then holds an empty string when the
 * text passes and a message when it does not.
 */
using System;
using System.Globalization;
using xWidgets;
using Xunit;

public class DateBoxTests
{
    /// <summary>
    /// Invariant culture keeps "/" as the separator whatever the machine's culture, matching the
    /// boxes' masks.
    /// </summary>
    static string Day(DateTime date, string pattern = "MM/dd/yyyy")
    {
        return date.ToString(pattern, CultureInfo.InvariantCulture);
    }

    static string Leave(DateTextBox box, string text)
    {
        var form = Ui.Show(box);
        box.Text = text;
        form.ValidateChildren();
        return box.ValidationError;
    }

    [Fact]
    public void DateTextBoxChecksTheDateWhenLeft()
    {
        var box = new DateTextBox { DateFormat = "MM/DD/YYYY" };

        // Each of the letters D, M and Y becomes a digit place in the mask.
        Assert.Equal("00/00/0000", box.Mask);
        Assert.Equal("", Leave(box, Day(DateTime.Today.AddYears(-30))));
    }

    /// <summary>
    /// No MaxYears is set in these cases, yet the reported limit is 120 years.
    /// </summary>
    [Theory]
    [InlineData("", false, false, "Date is required")]
    [InlineData("", true, false, "")]
    [InlineData("tomorrow", false, false, "Future date not allowed")]
    [InlineData("tomorrow", false, true, "")]
    [InlineData("121 years ago", false, false, "Date is more than 120 years ago")]
    [InlineData("02/30/2020", false, false, "Invalid date")]
    public void DateTextBoxRules(string text, bool allowEmpty, bool allowFuture, string error)
    {
        var box = new DateTextBox { DateFormat = "MM/DD/YYYY", AllowEmpty = allowEmpty, AllowFuture = allowFuture };
        // Dates relative to today cannot be attribute constants, so placeholder words are swapped
        // for real dates at run time.
        if (text == "tomorrow") text = Day(DateTime.Today.AddDays(1));
        if (text == "121 years ago") text = Day(DateTime.Today.AddYears(-121));

        Assert.Equal(error, Leave(box, text));
    }

    [Fact]
    public void ExMaskedTextBoxChecksTheDateByItsFormatWhenLeft()
    {
        var box = new ExMaskedTextBox { DateFormat = "DD/MM/YYYY" };
        var form = Ui.Show(box);

        box.Text = Day(DateTime.Today.AddYears(-1), "dd/MM/yyyy");
        form.ValidateChildren();
        Assert.Equal("", box.ValidationError);

        box.Text = "31/02/2020";
        form.ValidateChildren();
        Assert.Equal("Invalid date", box.ValidationError);

        var unset = new ExMaskedTextBox();
        Ui.Show(unset).ValidateChildren();
        // With no DateFormat the box leaves ValidationError null rather than empty.
        Assert.Null(unset.ValidationError);
    }

    [Fact]
    public void DateTimeTextBoxChecksTheDateAndTimeParts()
    {
        var box = new DateTimeTextBox { DateTimeFormat = "MM/dd/yyyy HH:mm", MaxYears = 50 };
        var form = Ui.Show(box);
        Assert.Equal("00/00/0000 00:00", box.Mask);

        box.Text = Day(DateTime.Today.AddYears(-1)) + " 10:30";
        form.ValidateChildren();
        // The error is the date part's message, a space, then the time part's message, so a lone
        // space means both passed; below, a day 51 years back with hour 25 fails both parts.
        Assert.Equal(" ", box.ValidationError);

        box.Text = Day(DateTime.Today.AddYears(-51)) + " 25:30";
        form.ValidateChildren();
        Assert.Equal("Date is more than 50 years ago Invalid time", box.ValidationError);

        box.Text = Day(DateTime.Today.AddDays(-1));
        form.ValidateChildren();
        Assert.Equal(" Time is required", box.ValidationError);

        box.AllowEmptyTime = true;
        form.ValidateChildren();
        Assert.Equal(" ", box.ValidationError);
    }
}
