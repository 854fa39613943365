/*
 * Keeps SelectedRow in step with the selection: the constructor subscribes a SelectedValueChanged
 * handler that stores the DataRow behind the selected DataRowView, or null when there is none.
 * SetDisplayMember selects the item whose "ID" field matches a given integer by searching the
 * BindingSource set as DataSource. The resulting selection change updates SelectedRow through that
 * same handler.
 */
namespace xWidgets
{
    #region using

    using System;
    using System.ComponentModel;
    using System.Data;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar.Controls;

    #endregion

    #region LocationComboBoxEx

    [ToolboxItem(true)]
    [Description("Location ComboBoxEx")]
    public class LocationComboBoxEx : ComboBoxEx
    {
        #region members

        private DataRow m_SelectedRow;
        private int m_codeWidth;
        private int m_nameWidth;

        #endregion

        #region properties

        public DataRow SelectedRow { get => m_SelectedRow; set => m_SelectedRow = value; }

        public int CodeWidth { get => m_codeWidth; set => m_codeWidth = value; }

        public int NameWidth { get => m_nameWidth; set => m_nameWidth = value; }

        #endregion
        #region LocationComboBoxEx constructor

        public LocationComboBoxEx()
        {
            SelectedValueChanged += new EventHandler(LocationComboBoxEx_SelectedValueChanged);
        }

        #endregion
        #region LocationComboBoxEx_DataColumnCreated

        void LocationComboBoxEx_DataColumnCreated(object sender, DataColumnEventArgs e)
        {
            ColumnHeader mycol = e.ColumnHeader;

            if (mycol.DataFieldName == "Code")
            {
                mycol.Width.Absolute = CodeWidth;
            }

            else
            {
                mycol.Width.Absolute = NameWidth;
            }
        }

        #endregion
        #region LocationComboBoxEx_SelectedValueChanged

        void LocationComboBoxEx_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedValue must be a DataRowView or null, or this cast throws
            // InvalidCastException.
            var selectedValue = (DataRowView)((ComboBoxEx)sender).SelectedValue;

            if (selectedValue != null)
            {
                SelectedRow = selectedValue.Row;
            }
            else
                SelectedRow = null;
        }

        #endregion
        #region SetDisplayMember

        public void SetDisplayMember(int id_)
        {
            // The cast fails unless DataSource is a BindingSource.
            var myBindingSource = (System.Windows.Forms.BindingSource)DataSource;

            var index_ = myBindingSource.Find("ID", id_.ToString());

            // No match (-1) leaves the selection and SelectedRow unchanged.
            if (index_ < 0)
                return;

            // This selection change reaches the handler above through SelectedValueChanged.
            this.SelectedIndex = index_;
        }

        #endregion
    }

    #endregion
}
