using System;
using System.Globalization;

namespace GlobalData
{
    /// <summary>
    /// The one text form of times kept in the call tables (start, end, history start): sortable,
    /// to the second, and read back by DateTime.Parse whatever the user's culture.
    /// </summary>
    public static class DateTimeFormatConvertor
    {
        public const string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public static string ConvertDateTimeToString(DateTime dateTime)
        {
            return dateTime.ToString(DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }
    }
}
