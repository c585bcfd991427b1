/*
 * Holds the per-user application settings: the main window's left and top position, size and
 * maximized state, the recent project list, the project number and the last project folder.
 * FileController reads this object through the settings service and keeps using its
 * RecentFileList.
 */
using System.Windows;
using System.Runtime.Serialization;
using QB.Fx.Applications;
using QB.Fx.Applications.Services;

namespace QB.Infrastructure.Modules.Applications
{
    /// <summary>
    /// Only the members marked [DataMember] are serialized, and here that is every property.
    /// </summary>
    [DataContract]
    public sealed class AppSettings : UserSettingsBase
    {
        /// <summary>應用程式視窗左邊的位置</summary>
        [DataMember]
        public double Left { get; set; }
        /// <summary>應用程式視窗上邊的位置</summary>
        [DataMember]
        public double Top { get; set; }
        /// <summary>應用程式視窗高度</summary>
        [DataMember]
        public double Height { get; set; }
        /// <summary>應用程式視窗寬度</summary>
        [DataMember]
        public double Width { get; set; }
        /// <summary>應用程式視窗是否最大化</summary>
        [DataMember]
        public bool IsMaximized { get; set; }
        /// <summary>最近開啟的專案清單</summary>
        [DataMember]
        public RecentFileList RecentFileList { get; set; }

        /// <summary>項目的編號。</summary>
        [DataMember]
        public string ProjectNumber { get; set; }

        /// <summary>最近開啟的項目檔案目錄。</summary>
        [DataMember]
        public string RecentProjectLocation { get; set; }

        /// <summary>
        /// The override is empty, so this class gives no property a default of its own, and that
        /// includes RecentFileList.
        /// </summary>
        protected override void SetDefaultValues()
        {
        }
    }
}
