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

        /// <summary>
        /// Whether the user is an administrator: the program has no user accounts, so its one local user is not.
        /// </summary>
        public static bool IsAdmin
        {
            get { return false; }
        }

        /// <summary>
        /// The user's account: the one local user, at no level and in no department.
        /// </summary>
        public static DbUser DbUser { get; } = new DbUser();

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

    /// <summary>
    /// A user's account as the data keeps it.
    /// </summary>
    public class DbUser
    {
        public UserEscape Escape { get; } = new UserEscape();
    }

    /// <summary>
    /// A user's place: the level of rights (UserLevel) and the department (DeptCode, empty when none).
    /// </summary>
    public class UserEscape
    {
        public SubordinateRelations UserLevel { get; set; }

        public string DeptCode { get; set; } = string.Empty;
    }

    /// <summary>
    /// A user's level of rights: One sees every department's units.
    /// </summary>
    public enum SubordinateRelations
    {
        None,
        One,
    }
}
