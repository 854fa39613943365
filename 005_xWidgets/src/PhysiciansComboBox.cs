/*
 * A MultiColumnComboBox of PHYSICIANS that can be narrowed to one location. initialize binds the
 * full list and saves the display, value and column-width settings. Filter rebinds to the full
 * list or to the physicians linked to a location through phy2loc, reapplying those settings and
 * clearing the selection. SelectedObject and SetSelectedIndex map between SelectedIndex and
 * filteredList, which is always the bound list, so initialize must come first.
 */
namespace xWidgets
{
    #region using

    using System;
    using System.ComponentModel;
    using xLabShared;
    using System.Collections.Generic;

    #endregion

    #region PhysiciansComboBox

    [ToolboxItem(true)]
    [Description("Physician ComboBox")]
    public class PhysiciansComboBox : MultiColumnComboBox
    {
        #region members

        /// <summary>
        /// Saved by initialize so Filter can reapply them after replacing DataSource.
        /// </summary>
        private string displayMember { get; set; }
        private string valueMember { get; set; }
        private string columnWidths { get; set; }

        private List<PHYSICIANS> sourceList = new List<PHYSICIANS>();
        private List<PHYSICIANS> filteredList = new List<PHYSICIANS>();

        #endregion

        #region constructor

        public PhysiciansComboBox()
        {
        }

        #endregion
        #region initialize

        public void initialize
            (List<PHYSICIANS> dataSource_, string displayMember_, string valueMember_, string columnWidths_, int index_ = -1)
        {
            displayMember = displayMember_;
            valueMember = valueMember_;
            columnWidths = columnWidths_;
            sourceList = dataSource_;
            // Both fields refer to the caller's own list, so later changes to that list show up in
            // both.
            filteredList = dataSource_;

            DataSource = dataSource_;
            DisplayMember = displayMember_;
            ValueMember = valueMember_;
            Text = "";
            ColumnWidths = columnWidths_;
            AutoComplete = true;
            AutoDropdown = true;
            this.SelectedIndex = index_;
        }

        #endregion

        #region SelectedObject

        public PHYSICIANS SelectedObject()
        {
            if (this.SelectedIndex == -1)
            {
                return null;
            }

            // Indexes filteredList because it is the list bound as DataSource, so positions match.
            return filteredList[this.SelectedIndex];
        }
    
        #endregion
        #region SetSelectedIndex

        public void SetSelectedIndex(int id_)
        {
            PHYSICIANS physician = filteredList.Find(p => p.PhysicianId == id_);

            // A physician outside the current filter, e.g. after Filter(3) one with no link to
            // location 3, clears the selection.
            if (physician == null)
                this.SelectedIndex = -1; 

            else
            {
                this.SelectedIndex = filteredList.IndexOf(physician);
            }
        }

        #endregion
        #region Filter

        public void Filter(int location_)
        {
            if (location_ == -1)
                filteredList = sourceList;

            else
            {
                //- create filtered list

                filteredList = new List<PHYSICIANS>();

                foreach (var phy in sourceList)
                {
                    foreach (var phyToLoc in phy.phy2loc)
                    {
                        // A physician is added once per matching link, so two links to the same
                        // location list it twice.
                        if (phyToLoc.locId == location_)
                            filteredList.Add(phy);
                    }
                }
            }

            DataSource = filteredList;
            DisplayMember = displayMember;
            ValueMember = valueMember;
            Text = "";
            ColumnWidths = columnWidths;
            AutoComplete = true;
            AutoDropdown = true;
            this.SelectedIndex = -1;
        }

        #endregion
    }

    #endregion
}
