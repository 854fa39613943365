// Stand-in for the DotNetBar control suite, outside code that the package registries do not serve.
// Only the members that the widgets name are here.
namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A ComboBox; the widgets call only ComboBox members.</summary>
    public class ComboBoxEx : System.Windows.Forms.ComboBox
    {
    }

    public class DataColumnEventArgs : System.EventArgs
    {
        public DevComponents.AdvTree.ColumnHeader ColumnHeader { get; set; }
    }
}

namespace DevComponents.AdvTree
{
    public class ColumnHeader
    {
        public string DataFieldName { get; set; }
        public ColumnWidth Width { get; } = new ColumnWidth();
    }

    public class ColumnWidth
    {
        public int Absolute { get; set; }
    }
}
