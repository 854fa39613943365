using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using xWidgets;
using Xunit;

public class EntryBoxTests
{
    [Fact]
    public void NumericTextBoxTakesOnlyDigitsAndEditingKeys()
    {
        var box = new numericTextBox();

        Assert.Equal("12", Ui.Type(box, "1a-2"));
        Assert.Equal(12, box.Value);
        var back = new KeyPressEventArgs('\b');
        Ui.Raise(box, "OnKeyPress", back);
        Assert.False(back.Handled);
    }

    [Fact]
    public void AgeTextBoxTakesDigitsThenOneUnit()
    {
        Assert.Equal("12y", Ui.Type(new ageTextBox(), "12yd3"));
        Assert.Equal("", Ui.Type(new ageTextBox(), "m"));
    }

    [Fact]
    public void AgeTextBoxDeleteOfTheUnitLetsAnotherBeTyped()
    {
        var box = new ageTextBox();
        Ui.Show(box);
        Ui.Type(box, "40m");

        box.Select(2, 0);
        Ui.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Delete));
        box.Text = "40";

        Assert.Equal("40d", Ui.Type(box, "d"));
    }

    [Fact]
    public void BothServeAsGridCellEditors()
    {
        var attributes = new Hashtable { { "Font", new Font(FontFamily.GenericSansSerif, 11) }, { "BackColor", Color.Yellow }, { "ForeColor", Color.Navy } };
        var numeric = new numericTextBox();
        var age = new ageTextBox();

        numeric.C1EditorInitialize(42, attributes);
        age.C1EditorInitialize("3d", attributes);

        Assert.Equal("42", numeric.C1EditorGetValue());
        Assert.Equal("3d", age.C1EditorGetValue());
        Assert.Equal(Color.Yellow, age.BackColor);
        Assert.Equal(Color.Navy, numeric.ForeColor);
        Assert.Equal(11, numeric.Font.Size);
    }
}
