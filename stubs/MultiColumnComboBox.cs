// Stand-in for the multi-column combo box that PhysiciansComboBox derives from, outside code that
// the package registries do not serve: a ComboBox whose drop-down shows each item's columns.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace xWidgets
{
    public class MultiColumnComboBox : ComboBox
    {
        private int[] widths = new int[0];

        /// <summary>Column widths in pixels, separated by ';' or ','.</summary>
        public string ColumnWidths
        {
            get { return string.Join(";", widths); }
            set
            {
                widths = (value ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                if (widths.Length > 0)
                    DropDownWidth = Math.Max(Width, widths.Sum());
            }
        }

        /// <summary>Typed text is completed from the list.</summary>
        public bool AutoComplete { get; set; }

        /// <summary>Typing opens the list.</summary>
        public bool AutoDropdown { get; set; }

        public MultiColumnComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && DataManager != null)
            {
                object item = Items[e.Index];
                var columns = DataManager.GetItemProperties().Cast<PropertyDescriptor>()
                    .Where(p => p.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(p.PropertyType));
                int x = e.Bounds.X, i = 0;
                foreach (var column in columns)
                {
                    int width = i < widths.Length ? widths[i] : 100;
                    var cell = new Rectangle(x, e.Bounds.Y, width, e.Bounds.Height);
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(column.GetValue(item)), e.Font, cell, e.ForeColor, TextFormatFlags.Left);
                    x += width;
                    i++;
                }
            }
            else if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (AutoDropdown && !DroppedDown)
                DroppedDown = true;
            if (!AutoComplete || char.IsControl(e.KeyChar))
                return;
            string typed = Text.Substring(0, SelectionStart) + e.KeyChar;
            int index = FindString(typed);
            if (index < 0)
                return;
            SelectedIndex = index;
            SelectionStart = typed.Length;
            SelectionLength = Text.Length - typed.Length;
            e.Handled = true;
        }
    }
}
