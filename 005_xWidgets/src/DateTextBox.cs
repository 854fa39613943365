/*
 * A MaskedTextBox for dates whose mask follows DateFormat, with a digit in place of each day,
 * month and year letter. On Validating it picks one of four recognised formats, runs IsValidDate
 * with AllowFuture and AllowEmpty, and stores the text from DateError.GetLastDateError in
 * ValidationError. This handler never sets e.Cancel, so the outcome is only left in
 * ValidationError.
 */
using System;
using System.Windows.Forms;
using xEngine.Framework;
using System.ComponentModel;

namespace xWidgets
{
    [ToolboxItem(true)]
    [DescriptionAttribute("DateTextBox")]
    public class DateTextBox : MaskedTextBox
    {
        private string m_DateFormat;
        private bool m_AllowEmpty;
        private bool m_AllowFuture;
        private string m_validationerror;
        private DateTime m_Datetime;

        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("sets Date Format")]
        [DisplayName("Date Format")]
        public string DateFormat
        {
            get
            {
                return m_DateFormat;
            }
            // Mask is rebuilt on every set, so changing the format changes what the user can type.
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
            get 
            {
                return m_AllowEmpty;
            }
            set
            {
                m_AllowEmpty = value;
            }
        }
        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("Allow Future Date")]
        [DisplayName("Future Date")]
        public bool AllowFuture
        {
            get
            {
                return m_AllowFuture;
            }
            set
            {
                m_AllowFuture = value;
            }
        }
        public string ValidationError
        {
            get
            {
                return m_validationerror;
            }
            set
            {
                m_validationerror = value;
            }
        }
        public DateTime Datetime
        {
            get
            {
                return m_Datetime;
            }
            set
            {
                m_Datetime = value;
            }
        }
        public DateTextBox()
        {
            // Starts empty rather than null, before the first validation has run.
            ValidationError = string.Empty;
            this.Validating += new CancelEventHandler(MaskedTextBoxDate_Validating);
        }

        private void MaskedTextBoxDate_Validating(object sender, CancelEventArgs e)
        {
            // With no format set, validation is skipped and ValidationError keeps its last value.
            if (DateFormat == null)
                return;
            System.Globalization.DateTimeFormatInfo formatInfo = new System.Globalization.DateTimeFormatInfo();
            // Matching is case-insensitive, so "dd/mm/yyyy" takes the second case. A format
            // matching no case, such as one with dashes, leaves ValidationError unchanged.
            switch (DateFormat.ToUpper())
            {
                case "MM/DD/YYYY":
                    formatInfo.ShortDatePattern = "MM/dd/yyyy";
                    // The return value is not used; the result is read from
                    // DateError.GetLastDateError on the next line. A fixed 120 is passed here,
                    // where DateTimeTextBox passes its MaxYears property.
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
        /// Turns the format into a mask; for example, "dd/MM/yyyy" becomes "00/00/0000", where each
        /// 0 requires a digit and / is the date separator. A null format returns the fallback
        /// string unchanged.
        /// </summary>
        private string GetMask()
        {
            if (DateFormat != null)
            {
                string mask = DateFormat.ToUpper();
                mask = mask.Replace('M', '0');
                mask = mask.Replace('D', '0');
                mask = mask.Replace('Y', '0');
                mask = mask.Replace('m', '0');
                mask = mask.Replace('d', '0');
                mask = mask.Replace('y', '0');
                return mask;
            }
            else
                return "MM/dd/yyyy";
        }
    }
}
