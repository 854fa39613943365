/*
 * A MaskedTextBox for a date followed by a time, built from one DateTimeFormat string. The first
 * ten characters of that string are the date pattern and the rest is the time pattern. Setting the
 * format rebuilds Mask. On Validating, IsValidDate checks the date part using MaxYears,
 * AllowFuture and AllowEmptyDate, and IsValidTime checks the time part using AllowEmptyTime. The
 * two error texts are joined into ValidationError, and e.Cancel is never set.
 */
using System;
using System.Windows.Forms;
using xEngine.Framework;
using System.ComponentModel;

namespace xWidgets
{
    [ToolboxItem(true)]
    [DescriptionAttribute("DateTimeTextBox")]
    public class DateTimeTextBox : MaskedTextBox
    {
        private string m_DateTimeFormat;
        private bool m_AllowEmptyDate;
        private bool m_AllowEmptyTime;
        private bool m_AllowFuture;
        private string m_validationerror;
        /// <summary>
        /// Passed to IsValidDate where the date-only boxes pass a fixed 120; it is 0 until it is
        /// set.
        /// </summary>
        private int m_MaxYears;
        private DateTime m_Datetime;

        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("sets Date Time Format")]
        [DisplayName("Date Time Format")]
        public string DateTimeFormat
        {
            get
            {
                return m_DateTimeFormat;
            }
            set
            {
                m_DateTimeFormat = value;
                Mask = GetMask();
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
        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("Allow Empty Date")]
        [DisplayName("Empty Date")]
        public bool AllowEmptyDate
        {
            get
            {
                return m_AllowEmptyDate;
            }
            set
            {
                m_AllowEmptyDate = value;
            }
        }
        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("Allow Empty Date")]
        [DisplayName("Empty Date")]
        public int MaxYears
        {
            get
            {
                return m_MaxYears;
            }
            set
            {
                m_MaxYears = value;
            }
        }
        [Browsable(true)]
        [Category("Extended Properties")]
        [Description("Allow Empty Time")]
        [DisplayName("Empty Time")]
        public bool AllowEmptyTime
        {
            get
            {
                return m_AllowEmptyTime;
            }
            set
            {
                m_AllowEmptyTime = value;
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
        public DateTimeTextBox()
        {
            ValidationError = string.Empty;
            this.Validating += new CancelEventHandler(MaskedTextBoxDate_Validating);
        }

        private void MaskedTextBoxDate_Validating(object sender, CancelEventArgs e)
        {
            // A format shorter than ten characters cannot hold the date part, so validation is
            // skipped and ValidationError keeps its last value.
            if (DateTimeFormat == null || DateTimeFormat.Length < 10)
                return;
            System.Globalization.DateTimeFormatInfo formatInfo = new System.Globalization.DateTimeFormatInfo();
            // For "MM/dd/yyyy HH:mm" this yields "MM/dd/yyyy" and " HH:mm"; the time part keeps
            // its leading space.
            formatInfo.ShortDatePattern = DateTimeFormat.Substring(0, 10);
            formatInfo.ShortTimePattern = DateTimeFormat.Substring(10);
            this.IsValidDate(formatInfo,m_MaxYears, AllowFuture, AllowEmptyDate);
            // The date error is captured here, right after the date check and before the time
            // check runs.
            string date = DateError.GetLastDateError();
            this.IsValidTime(formatInfo, AllowEmptyTime);
            // The two texts are joined by a space, so ValidationError holds at least that space
            // even when both texts are empty.
            ValidationError = date + " " + TimeError.GetLastTimeError();
        }
        /// <summary>
        /// The format is not upper-cased, so both cases of each letter are replaced, and t becomes
        /// L, a required letter. For example, "MM/dd/yyyy hh:mm tt" gives "00/00/0000 00:00 LL". A
        /// null format returns "00/00/0000 00:00".
        /// </summary>
        private string GetMask()
        {
            if (DateTimeFormat != null)
            {
                string mask = DateTimeFormat;
                mask = mask.Replace('M', '0');
                mask = mask.Replace('D', '0');
                mask = mask.Replace('Y', '0');
                mask = mask.Replace('m', '0');
                mask = mask.Replace('d', '0');
                mask = mask.Replace('y', '0');
                mask = mask.Replace('s', '0');
                mask = mask.Replace('H', '0');
                mask = mask.Replace('h', '0');
                mask = mask.Replace('t', 'L');
                return mask;
            }
            else
                return "00/00/0000 00:00";
        }

    }
}
