/*
 * Checks the date and time parts of a masked text box against a culture's short date and time
 * patterns, parsing them with the invariant culture. Each check writes its message into a shared
 * static field and returns true only when that message is empty. Callers read the message through
 * GetLastDateError or GetLastTimeError after the check, before the next call overwrites it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace xEngine.Framework
{
    /// <summary>
    /// Date and time checks of a MaskedTextBox. The date part is the first ShortDatePattern.Length
    /// characters of Text, the time part the rest.
    /// </summary>
    public static class DateChecks
    {
        public static bool IsValidDate(this MaskedTextBox box, DateTimeFormatInfo format, int maxYears, bool allowFuture, bool allowEmpty)
        {
            string pattern = format.ShortDatePattern;
            // For pattern "MM/dd/yyyy" (length 10) and text "03/14/2024 09:30", the date part is
            // "03/14/2024"; text no longer than the pattern is used whole.
            string part = box.Text.Length > pattern.Length ? box.Text.Substring(0, pattern.Length) : box.Text;
            DateTime date;
            // A mask holding only literals and prompt characters, such as "__/__/____", counts as
            // empty.
            if (!part.Any(char.IsLetterOrDigit))
                DateError.Last = allowEmpty ? "" : "Date is required";
            else if (!DateTime.TryParseExact(part, pattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                DateError.Last = "Invalid date";
            else if (!allowFuture && date > DateTime.Today)
                DateError.Last = "Future date not allowed";
            else if (date < DateTime.Today.AddYears(-maxYears))
                DateError.Last = string.Format("Date is more than {0} years ago", maxYears);
            else
                DateError.Last = "";
            return DateError.Last == "";
        }

        public static bool IsValidTime(this MaskedTextBox box, DateTimeFormatInfo format, bool allowEmpty)
        {
            int start = format.ShortDatePattern.Length;
            // In the example above the time part is " 09:30", and its leading space is why
            // AllowWhiteSpaces is passed below.
            string part = box.Text.Length > start ? box.Text.Substring(start) : "";
            DateTime time;
            if (!part.Any(char.IsLetterOrDigit))
                TimeError.Last = allowEmpty ? "" : "Time is required";
            else if (!DateTime.TryParseExact(part, format.ShortTimePattern, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out time))
                TimeError.Last = "Invalid time";
            else
                TimeError.Last = "";
            return TimeError.Last == "";
        }
    }

    public static class DateError
    {
        /// <summary>
        /// One value shared by every call on every box.
        /// </summary>
        internal static string Last = "";

        public static string GetLastDateError()
        {
            return Last;
        }
    }

    public static class TimeError
    {
        internal static string Last = "";

        public static string GetLastTimeError()
        {
            return Last;
        }
    }
}
