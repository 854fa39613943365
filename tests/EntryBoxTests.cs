/*
 * Tests the two key-filtering text boxes through Ui.Type, which raises OnKeyPress for each
 * character and appends only those the box leaves unhandled. It also checks that both load and
 * return values as grid cell editors.
 */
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

        Assert.Equal(HorizontalAlignment.Right, box.TextAlign);
        // Only the digits pass; the letter, sign, point, percent and quote are refused.
        Assert.Equal("12", Ui.Type(box, "1a-.%'2"));
        Assert.Equal(12, box.Value);
        // Backspace is left unhandled so the text box's own editing removes a character.
        var back = new KeyPressEventArgs('\b');
        Ui.Raise(box, "OnKeyPress", back);
        Assert.False(back.Handled);
    }

    [Fact]
    public void AgeTextBoxTakesDigitsThenOneUnit()
    {
        var box = new ageTextBox();
        Assert.Equal(HorizontalAlignment.Right, box.TextAlign);
        // Traced: 1 is kept, x and - are refused, 2 is kept, y is taken as the unit, then d and 3
        // are refused because a unit ends the entry.
        Assert.Equal("12y", Ui.Type(box, "1x-2yd3"));
        Assert.Equal("", Ui.Type(new ageTextBox(), "m"));
    }

    [Fact]
    public void AgeTextBoxDeleteOrBackspaceOfTheUnitLetsAnotherBeTyped()
    {
        var box = new ageTextBox();
        var keys = 0;
        box.KeyDown += (s, e) => keys++;
        Ui.Show(box);
        Ui.Type(box, "40m");

        // Raise only runs the key handlers, so after each key the test removes the unit from the
        // text itself.
        box.Select(2, 0);
        Ui.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Delete));
        box.Text = "40";
        Assert.Equal("40d", Ui.Type(box, "d"));

        box.Select(3, 0);
        Ui.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Back));
        box.Text = "40";
        Assert.Equal("40h", Ui.Type(box, "h"));

        foreach (int caret in new[] { 3, 2, 1 })
        {
            box.Select(caret, 0);
            Ui.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Back));
            box.Text = box.Text.Remove(caret - 1);
        }
        Assert.Equal("", Ui.Type(box, "y"));
        // Two single keys plus three in the loop make five, and each raised KeyDown reached the
        // handler added above.
        Assert.Equal(5, keys);
    }

    [Fact]
    public void BothServeAsGridCellEditors()
    {
        // Attributes are keyed by property name and applied to the editor.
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
