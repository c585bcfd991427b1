using System;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// The product and its licence as read from the lock card. Without a card, or with a card
    /// whose licence cannot be read, YcYear and YcCode are 0.
    /// </summary>
    public class AppInfo
    {
        /// <summary>
        /// The product's title, as the program's assembly states it.
        /// </summary>
        public static readonly String Title = ((System.Reflection.AssemblyTitleAttribute)Attribute.GetCustomAttribute(
            typeof(AppInfo).Assembly, typeof(System.Reflection.AssemblyTitleAttribute)))?.Title ?? String.Empty;

        /// <summary>
        /// The product's name and version, as the program's assembly states them (关于, 版本信息).
        /// </summary>
        public static String VersionText
        {
            get { return Title + " 版本 " + typeof(AppInfo).Assembly.GetName().Version; }
        }

        public const String ReadOnlyMark = "[只读]";

        /// <summary>
        /// The id of the lock card, empty when none is present.
        /// </summary>
        public String CadId { get; private set; }

        /// <summary>
        /// The last product year the licence covers.
        /// </summary>
        public decimal YcYear { get; private set; }

        /// <summary>
        /// The branch the licence was issued by.
        /// </summary>
        public decimal YcCode { get; private set; }

        public bool IsLicensed
        {
            get { return YcYear > 0; }
        }

        public static AppInfo ReadFromLock()
        {
            var info = new AppInfo();
            info.CadId = Micro.AnGetCadId() ?? String.Empty;

            decimal year, code;
            if (info.CadId.Length > 0 && Micro.AnReadLicence(info.CadId, out year, out code))
            {
                info.YcYear = year;
                info.YcCode = code;
            }
            return info;
        }

        /// <summary>
        /// The window title of the product; a read-only session carries the read-only mark.
        /// </summary>
        public String Model_GetTitle(bool isReadOnly)
        {
            return isReadOnly ? Title + ReadOnlyMark : Title;
        }
    }
}
