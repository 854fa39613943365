using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

namespace xWidgets
{
    /// <summary>
    /// This control is a textbox that allows the user to enter
    /// an age as a number followed by one unit modifier
    /// (y, m, d or h).
    /// </summary>
    [ToolboxItem(true)]
    [DescriptionAttribute("Allows entry a numeric age in y, m, d, h")]
    public class ageTextBox : TextBox 
    {
        private int _minValue;
        private int _maxValue;
        /// <summary>
        /// These two flags, not Text, decide what OnKeyPress accepts. _decKeyPressed is set once a
        /// digit is typed. _ModifierKeyPressed is set once a unit letter is accepted. Only
        /// C1EditorInitialize and some Delete and Backspace cases reset them.
        /// </summary>
        private bool _decKeyPressed = false;
        private bool _ModifierKeyPressed = false;

        public ageTextBox()
        {
            base.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Gets or sets the value indicating how to display the 
        /// content of the texteditor.
        /// </summary>
        [DefaultValue(HorizontalAlignment.Right)]
        public new HorizontalAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        /// <summary>
        /// Get or Set the minium value for the editor.
        /// </summary>
        [DefaultValue(0)]
        public int Minimum
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        /// <summary>
        /// Gets or Sets the Maximum value for the editor.
        /// </summary>
        [DefaultValue(-120)]
        public int Maximum
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        #region IC1CellEditor Members

        /// <summary>
        ///    - set background/fore/otherwise needed colors based on attributes
        ///    - set value to the edit control
        /// </summary>
        /// <param name="value">Cell value to be edited.</param>
        /// <param name="attributes">Attributes of the current cell.(A dictionary of name/
        /// value pairs (any object can be stored there besides strings)</param>
        public void C1EditorInitialize(
            object value,
            System.Collections.IDictionary attributes
            )
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AutoSize = false;
            // BackColor and ForeColor must be present as Color values, and Font must be a Font if
            // present, or these casts throw.
            this.Font = (Font)attributes["Font"];
            this.BackColor = (Color)attributes["BackColor"];
            this.ForeColor = (Color)attributes["ForeColor"];

            this.Text = string.Empty;
            if (value != null)
                this.Text = value.ToString();

            // Both flags are reset without inspecting the loaded text.
            _decKeyPressed = false;
            _ModifierKeyPressed = false;
        }

        /// <summary>
        ///Call - when it is the time to get the value from the editor. 
        /// </summary>
        /// <returns></returns>
        public object C1EditorGetValue()
        {
            return this.Text;
        }

        #endregion

        /// <summary>
        /// key down event handling
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int currentpos = this.SelectionStart;
            int len = this.Text.Length;

            switch (e.KeyCode)
            {
                #region Cases
                case  System.Windows.Forms.Keys.Back:
                {
                    // Backspace erases the selection, or else the character before the caret.
                    string gone = this.SelectionLength > 0 ? this.SelectedText : (currentpos > 0 ? this.Text.Substring(currentpos - 1, 1) : "");
                    if (gone.Length == len)
                        _decKeyPressed = false;
                    foreach (char c in gone)
                        if (IsLetter((Keys)char.ToUpper(c)))
                            _ModifierKeyPressed = false;
                    break;
                }
                // These keys pass through without touching the flags.
                case  System.Windows.Forms.Keys.Return:
                case  System.Windows.Forms.Keys.ShiftKey:
                case System.Windows.Forms.Keys.Left:
                case System.Windows.Forms.Keys.Right:
                {
                        break;
                }
                case System.Windows.Forms.Keys.Delete:
                {
                    // Deleting with everything selected clears both flags.
                    if (this.SelectionLength == len)                    
                    {
                        _decKeyPressed = false;
                        _ModifierKeyPressed = false;
                        break;
                    }
                    if (this.SelectionLength == 0)
                    {
                        // Deleting the last character while a unit is set clears only the unit
                        // flag.
                        if (_ModifierKeyPressed == true && this.SelectionStart == len -1)
                        {
                            _ModifierKeyPressed = false;
                            break;
                        }
                        if (len == 1)
                            _decKeyPressed = false;
                    }

                    // Otherwise the unit flag is cleared when the selected text holds a unit
                    // letter.
                    if (this.SelectedText.ToUpper().Contains("Y") == true ||
                        this.SelectedText.ToUpper().Contains("M") == true ||
                        this.SelectedText.ToUpper().Contains("D") == true ||
                        this.SelectedText.ToUpper().Contains("H") == true)
                        _ModifierKeyPressed = false;
                    break;
                }

                #endregion 
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // KeyPress subscribers run before this filter, and the flags are still updated after
            // them.
            base.OnKeyPress(e);

            // The upper-cased char is read as a Keys value: '5' gives Keys.D5 and 'y' gives
            // Keys.Y.
            Keys key = (Keys)(char.ToUpper(e.KeyChar));

            if (IsNumber(key))
            {
                // After a unit letter, further digits are refused, so the unit stays last: "12y"
                // is accepted, and in "12y3" the '3' is blocked.
                if (_ModifierKeyPressed)
                    e.Handled = true;
                else
                    _decKeyPressed = true;
            }
            else
            {
                if (IsLetter(key))
                {
                    // A unit needs at least one digit before it, and only one unit is allowed: "y"
                    // and the second y of "5yy" are blocked.
                    if (_decKeyPressed == false)
                    {
                        e.Handled = true;
                        return;
                    }
                    if (_ModifierKeyPressed)
                    {
                        e.Handled = true;
                        return;
                    }
                    switch (key.ToString().ToUpper())
                    {
                        case "Y":
                        case "M":
                        case "D":
                        case "H":
                            _ModifierKeyPressed = true;
                            break;
                        default:
                            e.Handled = true;
                            break;
                    }
                }
                // Any other letter or symbol is refused; control characters such as Backspace pass.
                else if (!char.IsControl(e.KeyChar))
                    e.Handled = true;
            }
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        private bool IsNumber(Keys key)
        {
            if (key < Keys.D0 || key > Keys.D9)
                return false;
            else
                return true;
        }
        private bool IsLetter(Keys key)
        {
            switch (key.ToString().ToUpper())
            {
                case "Y":
                case "M":
                case "D":
                case "H":
                    return true;
                default:
                    return false;
            }
        }
    }
}
