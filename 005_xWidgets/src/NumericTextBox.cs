/*
 * A right-aligned TextBox for whole numbers: OnKeyPress drops every typed character except the
 * digits 0 to 9 and a few editing keys, and Value parses the text back to an int, giving null when
 * it cannot. C1EditorInitialize and C1EditorGetValue let a host use it as a cell editor, taking
 * its font and colors from an attribute dictionary and handing back the raw text.
 */
namespace xWidgets
{
    #region using

    using System.ComponentModel;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion

    #region numericTextBox

    [ToolboxItem(true)]
    [Description("integer entry between Minimum and Maximum.")]
    public class numericTextBox : TextBox
    {
        #region members

        int _minValue;
        int _maxValue;

        #endregion

        #region constructor

        public numericTextBox()
        {
            base.TextAlign = HorizontalAlignment.Right;
        }

        #endregion
        #region TextAlign

        /// <summary>
        /// DefaultValue only tells the designer which value it need not serialize; the constructor
        /// sets the alignment to match.
        /// </summary>
        [DefaultValue(HorizontalAlignment.Right)]
        new public HorizontalAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        #endregion
        #region Value

        /// <summary>
        /// Returns null whenever int.TryParse fails: "42" gives 42, while "" or "3000000000"
        /// (beyond int range) give null.
        /// </summary>
        public int? Value
        {
            get
            {
                int num;
                if (int.TryParse(this.Text, out num)) return num;
                else return null;
            }
        }

        #endregion
        #region Minimum

        [DefaultValue(0)]
        public int Minimum
        {
            get
            {
                return _minValue;
            }

            set
            {
                _minValue = value;
            }
        }

        #endregion
        #region Maximum

        [DefaultValue(120)]
        public int Maximum
        {
            get
            {
                return _maxValue;
            }

            set
            {
                _maxValue = value;
            }
        }

        #endregion

        #region C1EditorInitialize

        public void C1EditorInitialize(object value, IDictionary attributes)
        {
            this.BorderStyle = BorderStyle.None;
            this.AutoSize = false;
            // These casts are unchecked, so attributes must hold a Font under "Font" and Colors
            // under "BackColor" and "ForeColor".
            this.Font = (Font)attributes["Font"];
            this.BackColor = (Color)attributes["BackColor"];
            this.ForeColor = (Color)attributes["ForeColor"];
            // Text is cleared first so that a null value leaves the box empty instead of keeping
            // its previous text.
            this.Text = string.Empty;
            if (value != null) this.Text = value.ToString();
        }

        #endregion
        #region C1EditorGetValue

        public object C1EditorGetValue()
        {
            // Returns the raw string rather than Value, so an empty box yields "" rather than
            // null.
            return this.Text;
        }

        #endregion

        #region OnKeyPress

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // A character code doubles as a Keys value: '5' (53) is Keys.D5, while 'a' becomes 'A'
            // (65), which is Keys.A and lies outside D0 to D9.
            Keys key = (Keys)(char.ToUpper(e.KeyChar));

            #region special key

            // Editing keys return before the length check, so backspace still works when the box
            // is full. Only control characters count: '.', '%' and '\'' share the codes of Delete,
            // Left and Right.
            if (char.IsControl(e.KeyChar) && IsSpecialKey(key))
                return;

            #endregion
            #region only number allowed

            if (!IsNumber(key))
            {
                // Setting Handled keeps the TextBox from inserting the character.
                e.Handled = true;
                return;
            }

            #endregion
            #region increase maxlenght

            // A digit is also refused once Text is already longer than MaxLength.
            if (this.Text.Length > this.MaxLength)
            {
                e.Handled = true;
                return;
            }

            #endregion
        }

        #endregion
        #region IsNumber

        private bool IsNumber(Keys key)
        {
            if
                (key < Keys.D0 || key > Keys.D9)
                return false;

            return true;
        }

        #endregion
        #region IsSpecialKey

        private bool IsSpecialKey(Keys key)
        {
            switch (key)
            {
                case Keys.Back:
                case Keys.Enter:
                case Keys.ShiftKey:
                case Keys.Left:
                case Keys.Right:
                case Keys.Delete:
                    return true;
            }

            return false;
        }

        #endregion
    }
    #endregion
}
