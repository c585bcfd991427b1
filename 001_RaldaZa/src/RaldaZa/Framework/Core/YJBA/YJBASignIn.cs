using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.Framework.Core.YJBA
{
    /// <summary>
    /// The answer of the performance-filing sign-in: whether it passed, its message (the sign-in
    /// code when it passed), and the company's filing settings it returns.
    /// </summary>
    public class YJBAResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public string CompanyName { get; set; }
        public string ZYTypeName { get; set; }
        public string RegTime { get; set; }
        public List<string> InstallProjectCodeMulti { get; set; } = new List<string>();
        public string ExternalExeUrl { get; set; }
        public DateTime ProjectLimitedDate { get; set; } = DateTime.MinValue;
        public int ProjectLimitedCount { get; set; }
    }

    /// <summary>
    /// Where the performance-filing sign-in goes: the service's address and the project code of the
    /// sheet being filed.
    /// </summary>
    public class LoginConfig
    {
        public LoginConfig(string url, string projectCode)
        {
            Url = url;
            ProjectCode = projectCode;
        }

        public string Url { get; private set; }
        public string ProjectCode { get; private set; }
    }

    /// <summary>
    /// The performance-filing account remembered in this run (user name and password, kept in
    /// memory only). A remembered pair still signs in through the service.
    /// </summary>
    public class LocalUserCache
    {
        public static readonly LocalUserCache Instance = new LocalUserCache();

        private string _userName;
        private string _password;

        public bool CheckCloudUserPwd(string userName, string password)
        {
            return _userName != null && _userName == userName && _password == password;
        }

        /// <summary>Signs in with the remembered pair (through the service).</summary>
        public YJBAResult UploadCloudUserPwd(string userName, string password)
        {
            return YJBALoginHelper.Login(new LoginConfig(null, null), userName, password);
        }

        public void CacheCloudUserPwd(string userName, string password)
        {
            _userName = userName;
            _password = password;
        }

        public void RemoveDefaultCloudUserPwd()
        {
            _userName = null;
            _password = null;
        }

        /// <summary>The remembered account's name ("" when none is).</summary>
        public string GetDefaultCloudUserName()
        {
            return _userName ?? "";
        }

        /// <summary>The remembered account's password ("" when none is).</summary>
        public string GetDefaultCloudUserPwd()
        {
            return _password ?? "";
        }
    }

    /// <summary>
    /// The program's system settings (where its local data lies).
    /// </summary>
    public class SystemConfig
    {
        public string DatabaseFileDir { get; set; }
    }

    /// <summary>
    /// Parameters the filing keeps in the program's data folder (FrameSetParameter.xml), by name.
    /// </summary>
    public class FrameSetParameterMgr
    {
        public const string FileName = "FrameSetParameter.xml";

        public void SetParam(string directory, string name, string value)
        {
            Directory.CreateDirectory(directory);
            string path = Path.Combine(directory, FileName);
            XElement root = File.Exists(path) ? XElement.Load(path) : new XElement("Params");
            root.SetElementValue(name, value ?? "");
            root.Save(path);
        }

        public string GetParam(string directory, string name)
        {
            string path = Path.Combine(directory, FileName);
            XElement element = File.Exists(path) ? XElement.Load(path).Element(name) : null;
            return element == null ? null : element.Value;
        }
    }

    /// <summary>
    /// The install project codes of the filing as XML text.
    /// </summary>
    public static class InstallProjectCodeMultiHelper
    {
        public static string ToXml(List<string> codes)
        {
            var root = new XElement("InstallProjectCodes");
            foreach (string code in codes ?? new List<string>())
                root.Add(new XElement("Code", code));
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }
}
