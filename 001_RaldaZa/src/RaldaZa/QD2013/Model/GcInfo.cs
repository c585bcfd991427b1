using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程信息: what a document records about its project (name, type, bidder, the program
    /// version that stored it, free parameters) and the check results kept with it.
    /// </summary>
    [Serializable]
    public partial class GcInfo
    {
        /// <summary>工程类型 of a project made by the 城建基础单价计算程序.</summary>
        public const string L城建基础单价计算程序 = "城建基础单价计算程序";

        /// <summary>工程类型 of an earthwork (土石方) project.</summary>
        public const string L土石方 = "土石方";

        /// <summary>工程名称</summary>
        public string GcName { get; set; }

        /// <summary>工程类型 (one of the L... names, or empty for a general project).</summary>
        public string GcLX { get; set; }

        /// <summary>投标人名称</summary>
        public string TbrMc { get; set; }

        /// <summary>The id of the project in the project library (empty until it is stored there).</summary>
        public string PrId { get; set; }

        /// <summary>The name of the project in the project library.</summary>
        public string PrName { get; set; }

        /// <summary>The name the project's file is given when it is exported.</summary>
        public string RealnameCommand { get; set; }

        /// <summary>The version of the program that stored the document.</summary>
        public string StoreVersion { get; set; }

        /// <summary>The edition (online/offline) that stored the document; null for the offline edition.</summary>
        public string StoreVersionInfo { get; set; }

        /// <summary>Whether the project was made for uploading.</summary>
        public bool UploadedOrNot { get; set; }

        /// <summary>The project's log (machines and software), as XML.</summary>
        public string LogInfo { get; set; }

        /// <summary>Free parameters of the project (a JSON object after reading).</summary>
        public object Params { get; set; }

        /// <summary>工程的数据版本（不随文件保存）</summary>
        [System.Xml.Serialization.XmlIgnore]
        public VersionNumber Version { get; set; }

        /// <summary>Whether the last check of the project found an error (CheckKind.Kind_Error).</summary>
        public bool IsHaveErrInfo
        {
            get { return this.checkKindList.Exists(k => k.CheckKind_Kind == CheckKind.Kind_Error); }
        }

        private List<CheckKind> checkKindList = new List<CheckKind>();

        /// <summary>The findings of the last check of the project.</summary>
        public List<CheckKind> CheckKindList
        {
            get { return this.checkKindList; }
            set { this.checkKindList = value; }
        }
    }

    /// <summary>
    /// One finding of a project check: its message and whether it is an error or a warning.
    /// </summary>
    [Serializable]
    public class CheckKind
    {
        public const int Kind_Error = 0;
        public const int Kind_Warning = 1;

        public CheckKind()
            : this(String.Empty)
        {
        }

        public CheckKind(string message)
        {
            this.Message = message;
            this.Guid = Guid.NewGuid();
        }

        /// <summary>Identifies the finding, so that a kept finding can be found and removed.</summary>
        public Guid Guid { get; set; }

        public string Message { get; set; }

        /// <summary>Kind_Error or Kind_Warning.</summary>
        public int CheckKind_Kind { get; set; }
    }
}
