/*
 * Provides two data-bound WinForms list controls. PhysicianComboBoxEx extends a DotNetBar
 * ComboBoxEx whose DataSource is cast to a BindingSource over a DataSet. It keeps SelectedRow in
 * step with the selection, can narrow the list to the IDs linked to a location through a
 * "PhyToLoc" table, and can select an item by ID. xCheckedListBox shows its binding members in the
 * designer and adds ValueList, which reads or writes the checked items as integers taken from the
 * ValueMember property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace xWidgets
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.Description("Physician ComboBoxEx")]
    public class PhysicianComboBoxEx : DevComponents.DotNetBar.Controls.ComboBoxEx
    {
        private System.Data.DataRow m_SelectedRow;
        private int m_codeWidth;
        private int m_nameWidth;
        public System.Data.DataRow SelectedRow
        {
            get { return m_SelectedRow; }
            set { m_SelectedRow = value; }
        }
        public int CodeWidth
        {
            get { return m_codeWidth; }
            set { m_codeWidth = value; }
        }
        public int NameWidth
        {
            get { return m_nameWidth; }
            set { m_nameWidth = value; }
        }
        public BindingSource bs = new BindingSource();
        public PhysicianComboBoxEx()
        {
            // Subscribing here makes SelectedRow follow every selection change, including the ones
            // made by Filter and SetDisplayMember.
            base.SelectedValueChanged += new EventHandler(PhysicianComboBoxEx_SelectedValueChanged);
        }
        /// <summary>
        /// Sets header widths: the "Code" column gets CodeWidth and every other column gets
        /// NameWidth.
        /// </summary>
        private void PhysicianComboBoxEx_DataColumnCreated(object sender, DevComponents.DotNetBar.Controls.DataColumnEventArgs e)
        {
            DevComponents.AdvTree.ColumnHeader col = e.ColumnHeader;

            if (col.DataFieldName == "Code")
            {
                col.Width.Absolute = this.CodeWidth;
            }
            else
            {
                col.Width.Absolute = this.NameWidth;
            }
        }

        void PhysicianComboBoxEx_SelectedValueChanged(object sender, EventArgs e)
        {
            // The cast expects SelectedValue to be the DataRowView itself, and any other non-null
            // type throws InvalidCastException. A null value, meaning no selection, clears
            // SelectedRow.
            var drv = (DataRowView)((DevComponents.DotNetBar.Controls.ComboBoxEx)sender).SelectedValue;
            if (drv != null)
            {
                this.SelectedRow = drv.Row;
            }
            else
                this.SelectedRow = null;
        }
        /// <summary>
        /// Passing -1 removes the filter so that all rows show. Any other value keeps only the rows
        /// whose ID appears as PhyID in PhyToLoc rows with that LocID.
        /// </summary>
        public void Filter(int location_)
        {
            // This cast sits outside the try, so a DataSource that is not a BindingSource throws
            // to the caller.
            BindingSource bs = (BindingSource)base.DataSource;
            if (location_ == -1)
                bs.RemoveFilter();
            else
            {
                try
                {
                    DataSet ds = (DataSet)bs.DataSource;
                    DataTable dt = ds.Tables["PhyToLoc"];
                    DataRow[] links = dt.Select("LocID = '" + location_.ToString() + "'");

                    // With no links, the method returns and the current filter and selection stay
                    // as they are.
                    if (links.Length == 0) return;

                    string filter = string.Empty;
                    foreach (DataRow dr in links)
                    {
                        if (filter == string.Empty)
                        {
                            // Each PhyID is quoted and appended. For example, links with PhyID 3
                            // and 7 build "ID IN('3','7')" once the closing parenthesis is added.
                            filter = string.Format("ID IN('{0}'", dr["PhyID"]);
                        }
                        else
                        {
                            filter = string.Format("{0},'{1}'", filter, dr["PhyID"]);
                        }
                    }
                    filter = filter + ")";
                    bs.Filter = filter;
                    // Clears the selection after the view changes. When a row was selected, the
                    // SelectedValueChanged handler then sets SelectedRow to null.
                    this.SelectedIndex = -1;
                }
                catch (Exception)
                {
                }
            }
        }
        public void SetDisplayMember(int id_)
        {
            try
            {
                BindingSource bs = (BindingSource)base.DataSource;
                // Find searches the current, possibly filtered, view, so the index it returns
                // matches SelectedIndex positions. When no row matches, it returns -1 and the
                // selection is left unchanged.
                int index = bs.Find("ID", id_.ToString());
                if (index < 0) return;
                this.SelectedIndex = index;
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Custom property for CheckedListBox to bind ValueList 
    /// </summary>
 
    [ToolboxBitmap(typeof(CheckedListBox))]
    public class xCheckedListBox : System.Windows.Forms.CheckedListBox
    {
        public xCheckedListBox()
            : base()
        {
            // With this set, a single click toggles an item's check box.
            this.CheckOnClick = true;
        }

        /// <summary>
        /// The new members forward to the base members and only add designer attributes, so the
        /// properties can be picked in the designer.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Browsable(true)]
        public new string DisplayMember
        {
            get { return base.DisplayMember; }
            set
            {
                base.DisplayMember = value;
            }
        }
        [DefaultValue("")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Browsable(true)]
        public new string ValueMember
        {
            get { return base.ValueMember; }
            set
            {
                base.ValueMember = value;
            }
        }
        [DefaultValue("")]
        [AttributeProvider(typeof(IListSource))]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                // Assigning the source can change DisplayMember, so the earlier value is saved and
                // put back afterward.
                String oldDisplayMember = this.DisplayMember;
                base.DataSource = value;
                if (oldDisplayMember != this.DisplayMember)
                {
                    this.DisplayMember = oldDisplayMember;
                }
            }
        }

        [Bindable(true)]
        [Browsable(true)]
        public List<int> ValueList
        {
            // If ValueMember names no property of the bound items, the getter returns an empty
            // list. Otherwise it reads the value of each checked item at the same index in
            // DataManager.List. For example, checked items 0 and 2 with values 5 and 9 give [5,
            // 9].
            get
            {
                List<int> objValues = new List<int>();
                PropertyDescriptor descriptor = null;

                PropertyDescriptorCollection properties = this.DataManager.GetItemProperties();
                descriptor = properties.Find(this.ValueMember, false);
                if (descriptor != null)
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        if (this.GetItemChecked(i) && this.DataManager.List.Count > 0)
                        {
                            object selectedData;

                            selectedData = this.DataManager.List[i];
                            // The value passes through ToString before conversion, so a value that
                            // is not numeric throws FormatException.
                            objValues.Add(Convert.ToInt32(descriptor.GetValue(selectedData).ToString()));
                        }
                    }
                }

                return objValues;
            }
            set
            {
                int intValItem;
                PropertyDescriptor descriptor = null;

                PropertyDescriptorCollection properties = this.DataManager.GetItemProperties();
                descriptor = properties.Find(this.ValueMember, false);
                if (descriptor != null)
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        object selectedData = this.DataManager.List[i];

                        intValItem = Convert.ToInt32(descriptor.GetValue(selectedData).ToString());
                        // An item is checked only when its value occurs exactly once in the list.
                        // For example, [4, 4] leaves the item with value 4 unchecked, and items
                        // whose values are absent are unchecked.
                        int occurrences = value.Where(c => c == intValItem).Count();
                        if (occurrences == 1)
                            SetItemCheckState(i, CheckState.Checked);
                        else
                            SetItemCheckState(i, CheckState.Unchecked);
                    }
                }

            }
        }
    }
}
