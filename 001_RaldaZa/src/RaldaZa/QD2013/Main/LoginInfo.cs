using System;
using System.Globalization;
using System.IO;
using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// What the web sign-in gives the client: the news (HTML) for all users and for terminal clients,
    /// null until a sign-in brings them; today's date as the service counts it; and the licence
    /// expiry info kept for the reminder.
    /// </summary>
    public class LoginInfo
    {
        public static readonly LoginInfo Instance = new LoginInfo();

        public const string LicenceExprFileName = "LicenceExpr.json";

        public string HtmlNews { get; set; }

        public string ClientHtmlNews { get; set; }

        public string GetHtmlNews()
        {
            return this.HtmlNews;
        }

        public string GetClientHtmlNews()
        {
            return this.ClientHtmlNews;
        }

        /// <summary>
        /// Today as yyyyMMdd, the form of a lock identity's outTime.
        /// </summary>
        public string DateTimeNow
        {
            get { return DateTimeX.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Where the licence expiry info is kept: the user's application data.
        /// </summary>
        public static string LicenceExprFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", LicenceExprFileName); }
        }

        /// <summary>
        /// Keeps the lock's expiry info of all its services; an existing file is kept unless
        /// overwrite. Returns false when the lock gives none.
        /// </summary>
        public bool MdSaveLicenceExprInfo(bool overwrite)
        {
            string info = JjLock.GetCurSoftExpireInfo(3);
            if (string.IsNullOrEmpty(info))
            {
                return false;
            }
            if (File.Exists(LicenceExprFile) && !overwrite)
            {
                return true;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(LicenceExprFile));
            File.WriteAllText(LicenceExprFile, info);
            return true;
        }
    }
}
