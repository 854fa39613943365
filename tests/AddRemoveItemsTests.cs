/*
 * Drives the add-remove control the way a user would. Each test gets a new control, shown on a
 * form and filled with alpha, beta and gamma valued 1, 2 and 3. It finds the control's lists,
 * buttons and labels by name and clicks or double-clicks them. GetSource and GetDestination return
 * the values, not the texts, in list order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using xWidgets;
using Xunit;

public class AddRemoveItemsTests
{
    readonly AddRemoveItems items = new AddRemoveItems();
    readonly Form form;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from these three entries.
    /// </summary>
    public AddRemoveItemsTests()
    {
        form = Ui.Show(items);
        items.initializeControl("Available", "Chosen", "Tests");
        items.AddToSource("alpha", 1);
        items.AddToSource("beta", 2);
        items.AddToSource("gamma", 3);
    }

    void Click(string button)
    {
        Ui.Find<Button>(items, button).PerformClick();
    }

    [Fact]
    public void MovesTheSelectedItemWithTheButtonsAndDoubleClick()
    {
        string added = null, removed = null;
        items.OnAddToDestination += (s, e) => added = e.item;
        items.OnRemoveFromDestination += (s, e) => removed = e.item;

        // Items are chosen by their text, and the value 2 is what moves.
        Ui.Find<ListBox>(items, "lb_From").SelectedItem = "beta";
        Click("btn_Add");
        Assert.Equal(new object[] { 2 }, items.GetDestination());
        Assert.Equal(new object[] { 1, 3 }, items.GetSource());
        Assert.Equal("beta", added);

        var to = Ui.Find<ListBox>(items, "lb_To");
        to.SelectedItem = "beta";
        // Double-clicking a destination item moves it back, as the remove button does.
        Ui.Raise(to, "OnDoubleClick", EventArgs.Empty);
        Assert.Empty(items.GetDestination());
        Assert.Equal("beta", removed);
        Assert.Equal("Available", Ui.Find<Label>(items, "lbl_FromHeader").Text);
        Assert.True(Ui.Find<Label>(items, "lbl_Title").Visible);
    }

    [Fact]
    public void ABeforeEventThatCancelsLeavesBothSides()
    {
        // Cancelling in the Before event keeps the item where it is and suppresses the On event.
        items.BeforeAddToDestination += (s, e) => e.Cancel = e.item == "alpha";
        bool added = false;
        items.OnAddToDestination += (s, e) => added = true;

        Ui.Find<ListBox>(items, "lb_From").SelectedItem = "alpha";
        Click("btn_Add");

        Assert.False(added);
        Assert.Empty(items.GetDestination());
        Assert.Equal(3, Ui.Find<ListBox>(items, "lb_From").Items.Count);
    }

    [Fact]
    public void AddAllAndRemoveAllMoveEveryItem()
    {
        Click("btn_AddAll");
        Assert.Equal(new object[] { 1, 2, 3 }, items.GetDestination());
        Assert.Empty(items.GetSource());

        Click("btn_RemoveAll");
        // The values are sorted before comparing, so the order in which Remove All returns items
        // is not checked.
        Assert.Equal(new object[] { 1, 2, 3 }, items.GetSource().OrderBy(o => o).ToArray());
        Assert.Equal(3, Ui.Find<ListBox>(items, "lb_From").Items.Count);
    }

    [Fact]
    public void AddToDestinationTakesTheEntryOutOfTheSource()
    {
        // AddToDestination, given a text and value already in the source, moves that entry rather
        // than adding a copy, so the source drops to two.
        items.AddToDestination("gamma", 3);
        Assert.Equal(new object[] { 1, 2 }, items.GetSource());
        Assert.Equal(new object[] { 3 }, items.GetDestination());

        Click("btn_RemoveAll");
        Assert.Equal(new object[] { 1, 2, 3 }, items.GetSource());
    }
}
