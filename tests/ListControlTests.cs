/*
 * Tests the list controls on a small clinic data set and on a matching object list. Each combo box
 * is bound to one table through a BindingSource and shown on a form before use. The tests choose
 * entries by key value, filter physicians by location, and read back the selected row or object.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using xLabShared;
using xWidgets;
using Xunit;

public class ListControlTests
{
    // Locations 1 and 2; physicians 10 and 30 work at location 1, 20 at location 2.
    static DataSet Clinic()
    {
        var ds = new DataSet();
        var locations = ds.Tables.Add("Locations");
        locations.Columns.Add("ID", typeof(int));
        locations.Columns.Add("Name");
        locations.Rows.Add(1, "North");
        locations.Rows.Add(2, "South");
        var physicians = ds.Tables.Add("Physicians");
        physicians.Columns.Add("ID", typeof(int));
        physicians.Columns.Add("Name");
        physicians.Rows.Add(10, "Adams");
        physicians.Rows.Add(20, "Baker");
        physicians.Rows.Add(30, "Cole");
        var links = ds.Tables.Add("PhyToLoc");
        links.Columns.Add("LocID", typeof(int));
        links.Columns.Add("PhyID", typeof(int));
        links.Rows.Add(1, 10);
        links.Rows.Add(2, 20);
        links.Rows.Add(1, 30);
        return ds;
    }

    /// <summary>
    /// Each call builds its own data set, so no two controls share a binding position.
    /// </summary>
    static T Bound<T>(T combo, string table) where T : ComboBox
    {
        combo.DataSource = new BindingSource(Clinic(), table);
        combo.DisplayMember = "Name";
        Ui.Show(combo);
        return combo;
    }

    [Fact]
    public void GenericComboBoxExSelectsByTheKeyColumnAndFollowsTheSelection()
    {
        var combo = Bound(new GenericComboBoxEx { FieldIdx = "ID" }, "Physicians");

        // SetDisplayMember takes a value of the FieldIdx column, not an index: 20 selects Baker,
        // and an unknown 99 leaves Baker, at index 1, selected.
        combo.SetDisplayMember(20);
        Assert.Equal("Baker", combo.SelectedRow["Name"]);
        combo.SetDisplayMember(99);
        Assert.Equal(1, combo.SelectedIndex);

        // SelectedRow is kept up to date by the SelectedIndexChanged handling: while that is
        // disabled it stays on Baker as the index moves to 2, and once enabled it follows to
        // Adams.
        combo.DisableSelectedIndexChanged();
        combo.SelectedIndex = 2;
        Assert.Equal("Baker", combo.SelectedRow["Name"]);
        combo.EnableSelectedIndexChanged();
        combo.SelectedIndex = 0;
        Assert.Equal("Adams", combo.SelectedRow["Name"]);
    }

    [Fact]
    public void LocationComboBoxExSelectsById()
    {
        var combo = Bound(new LocationComboBoxEx(), "Locations");

        // Selection by ID works here with no FieldIdx set.
        combo.SetDisplayMember(2);

        Assert.Equal("South", combo.SelectedRow["Name"]);
    }

    [Fact]
    public void PhysicianComboBoxExFiltersByLocationThroughPhyToLoc()
    {
        var combo = Bound(new PhysicianComboBoxEx(), "Physicians");

        // Location 1 links to physicians 10 and 30 in PhyToLoc, so two remain; -1 brings back all
        // three.
        combo.Filter(1);
        Assert.Equal(2, combo.Items.Count);
        combo.SetDisplayMember(30);
        Assert.Equal("Cole", combo.SelectedRow["Name"]);

        combo.Filter(-1);
        Assert.Equal(3, combo.Items.Count);
    }

    [Fact]
    public void PhysiciansComboBoxFiltersSelectsAndReadsTheObject()
    {
        var list = new List<PHYSICIANS>
        {
            new PHYSICIANS { PhysicianId = 10, Name = "Adams", phy2loc = { new PHY2LOC { locId = 1 } } },
            new PHYSICIANS { PhysicianId = 20, Name = "Baker", phy2loc = { new PHY2LOC { locId = 2 } } },
            new PHYSICIANS { PhysicianId = 30, Name = "Cole", phy2loc = { new PHY2LOC { locId = 1 }, new PHY2LOC { locId = 2 } } },
        };
        var combo = new PhysiciansComboBox();
        Ui.Show(combo);
        combo.initialize(list, "Name", "PhysicianId", "40;120");
        Assert.Null(combo.SelectedObject());

        combo.Filter(2);
        // Location 2 keeps Baker and Cole, who has two links. SetSelectedIndex takes a
        // PhysicianId, and the selected object is the same instance as the one in the list.
        combo.SetSelectedIndex(30);
        Assert.Equal(2, combo.Items.Count);
        Assert.Same(list[2], combo.SelectedObject());

        combo.Filter(-1);
        combo.SetSelectedIndex(10);
        Assert.Same(list[0], combo.SelectedObject());
    }

    [Fact]
    public void XCheckedListBoxTicksAndReadsValuesByValueMember()
    {
        var list = new xCheckedListBox { DisplayMember = "Name", ValueMember = "ID" };
        Ui.Show(list);
        list.DataSource = Clinic().Tables["Physicians"];
        // CheckOnClick is already on without being set.
        Assert.True(list.CheckOnClick);

        // Values are matched on the ID column in any order, and the list reports ticked values in
        // its own order, 10 then 30.
        list.ValueList = new List<int> { 30, 10 };

        Assert.Equal(new[] { true, false, true }, Enumerable.Range(0, 3).Select(list.GetItemChecked).ToArray());
        Assert.Equal(new[] { 10, 30 }, list.ValueList.ToArray());
    }
}
