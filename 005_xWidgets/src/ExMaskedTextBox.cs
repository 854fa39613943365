/*
 * A MaskedTextBox for a date whose mask comes from DateFormat. On Validating it checks the text
 * against one of four recognised formats, passing AllowFuture and AllowEmpty to IsValidDate, and
 * stores the text from DateError.GetLastDateError in ValidationError. It has no fallback for a
 * null format and does not preset ValidationError.
 */
using System;
using System.Windows.Forms;
using xEngine.Framework;
using System.ComponentModel;

namespace xWidgets
{
    [ToolboxItem(true)]
    [DescriptionAttribute("ExMaskedTextBox")]
    public class ExMaskedTextBox : MaskedTextBox
    {
        private string m_DateFormat;
        private bool m_AllowEmpty;
        private bool m_AllowFuture;
        /// <summary>
        /// Not initialised, so ValidationError is null until a recognised format has been
        /// validated.
        /// </summary>
        private string m_validationerror;

        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("sets Date Format")]
        [DisplayName("Date Format")]
        public string DateFormat
        {
            get { return m_DateFormat; }
            // The value must be non-null, because GetMask calls ToUpper on it directly.
            set
            {
                m_DateFormat = value;
                Mask = GetMask();
            }
        }
        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("Allow Empty Date")]
        [DisplayName("Empty Date")]
        public bool AllowEmpty
        {
            get { return m_AllowEmpty ; }
            set { m_AllowEmpty = value; }
        }
        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("Allow Future Date")]
        [DisplayName("Future Date")]
        public bool AllowFuture
        {
            get { return m_AllowFuture; }
            set { m_AllowFuture = value; }
        }
        public string ValidationError
        {
            get { return m_validationerror ; }
            set { m_validationerror = value; }
        }
        public ExMaskedTextBox( )
        {
            this.Validating += new CancelEventHandler(MaskedTextBoxDate_Validating);
        }  
        
        private void MaskedTextBoxDate_Validating(object sender, CancelEventArgs e)
        {
            // Only the case that matches sets ShortDatePattern. This handler never sets e.Cancel,
            // so it does not hold focus.
            System.Globalization.DateTimeFormatInfo formatInfo = new System.Globalization.DateTimeFormatInfo();
            // With no DateFormat set, no case matches and ValidationError stays as it was.
            switch (DateFormat?.ToUpper())
            {
                case "MM/DD/YYYY":
                    formatInfo.ShortDatePattern = "MM/dd/yyyy";
                    // The return value is ignored; the next line reads the outcome.
                    this.IsValidDate(formatInfo, 120, AllowFuture, AllowEmpty);
                    ValidationError = DateError.GetLastDateError();
                    break;
                case "DD/MM/YYYY":
                    formatInfo.ShortDatePattern = "dd/MM/yyyy";
                    this.IsValidDate(formatInfo, 120, AllowFuture, AllowEmpty);
                    ValidationError = DateError.GetLastDateError();
                    break;
                case "YYYY/MM/DD":
                    formatInfo.ShortDatePattern = "yyyy/MM/dd";
                    this.IsValidDate(formatInfo, 120, AllowFuture, AllowEmpty);
                    ValidationError = DateError.GetLastDateError();
                    break;
                case "YYYY/DD/MM":
                    formatInfo.ShortDatePattern = "yyyy/dd/MM";
                    this.IsValidDate(formatInfo, 120, AllowFuture, AllowEmpty);
                    ValidationError = DateError.GetLastDateError();
                    break;
            }
        }
        
        /// <summary>
        /// Upper-cases the format, then replaces M, D and Y with 0; for example, "yyyy/MM/dd" gives
        /// "0000/00/00". Other characters, such as /, are kept.
        /// </summary>
        private string  GetMask()
        {
            string mask = DateFormat.ToUpper();
            mask = mask.Replace('M', '0');
            mask = mask.Replace('D', '0');
            mask = mask.Replace('Y', '0');
            return mask;
        }        
    }
}
