/*
 * Keeps SelectedRow in step with the selection: the constructor hooks SelectedValueChanged, whose
 * handler stores the DataRow behind the selected DataRowView, or null. SetDisplayMember selects an
 * item by looking up an integer id in the field named by FieldIdx through the BindingSource used
 * as DataSource, and that selection raises the handler in turn. DisableSelectedIndexChanged and
 * EnableSelectedIndexChanged detach and reattach the same handler, so the selection can change
 * without updating SelectedRow.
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

    #region GenericComboBoxEx

    [ToolboxItem(true)]
    [Description("Generic ComboBoxEx")]
    public class GenericComboBoxEx : ComboBoxEx
    {
        #region members

        private DataRow m_SelectedRow;
        private int m_codeWidth;
        private int m_nameWidth;
        /// <summary>
        /// Name of the field that SetDisplayMember searches for the id.
        /// </summary>
        private string m_FieldIdx;

        #endregion

        #region properties

        public DataRow SelectedRow { get => m_SelectedRow; set => m_SelectedRow = value; }

        public int CodeWidth { get => m_codeWidth; set => m_codeWidth = value; }

        public int NameWidth { get => m_nameWidth; set => m_nameWidth = value; }

        public string FieldIdx { get => m_FieldIdx; set => m_FieldIdx = value; }

        #endregion
        #region GenericComboBoxEx constructor

        public GenericComboBoxEx()
        {
            SelectedValueChanged += new EventHandler(GenericComboBoxEx_SelectedValueChanged);
        }

        #endregion
        #region GenericComboBoxEx_DataColumnCreated

        void GenericComboBoxEx_DataColumnCreated(object sender, DataColumnEventArgs e)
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
        #region GenericComboBoxEx_SelectedValueChanged

        void GenericComboBoxEx_SelectedValueChanged(object sender, EventArgs e)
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

        #region EnableSelectedIndexChanged

        public void EnableSelectedIndexChanged()
        {
            this.SelectedValueChanged += new EventHandler(GenericComboBoxEx_SelectedValueChanged);
        }

        #endregion
        #region DisableSelectedIndexChanged

        public void DisableSelectedIndexChanged()
        {
            // Removal matches the constructor's subscription because delegates for the same method
            // on the same instance compare equal; while detached, SelectedRow keeps its last
            // value.
            this.SelectedValueChanged -= new EventHandler(GenericComboBoxEx_SelectedValueChanged);
        }

        #endregion
        #region SetDisplayMember

        public void SetDisplayMember(int id_)
        {
            // The cast throws InvalidCastException unless DataSource is a BindingSource.
            var myBindingSource = (System.Windows.Forms.BindingSource)DataSource;

            var index_ = myBindingSource.Find(m_FieldIdx, id_.ToString());

            // When no row has the id, e.g. id 7 is absent, the current selection and SelectedRow
            // stay as they are.
            if (index_ < 0)
                return;

            // Changing SelectedIndex raises SelectedValueChanged, so SelectedRow follows unless
            // the handler is detached.
            this.SelectedIndex = index_;
        }

        #endregion
    }

    #endregion
}
