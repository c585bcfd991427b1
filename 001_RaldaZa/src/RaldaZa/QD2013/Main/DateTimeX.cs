using System;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The client's clock: the date the expiry reminders count from.
    /// </summary>
    public static class DateTimeX
    {
        public static DateTime Today
        {
            get { return DateTime.Today; }
        }
    }
}
