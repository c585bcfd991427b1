using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The document's log of the machines, locks and software that worked on it, with the error
    /// flags its checks set (see HdLogInfoExtension) and the number of times it was saved.
    /// </summary>
    [Serializable]
    public class HdLogInfo
    {
        public bool hasSysError;
        public bool hasErrorInternalue;
        public string firstInValidMsg = String.Empty;
        public string firstSysErrorMsg = String.Empty;
        public string GcfsErrorMsg = String.Empty;
        public bool isBcCl;
        public bool isCtlRuleError;
        public bool isDiffError;
        public bool isFjClError;
        public bool isGcClError;
        public bool isLsdeError;
        public bool isMcGgError;
        public bool isMmNameGgCzError;
        public bool isMtZlError;
        public bool isQdlxError;
        public bool isSgZlFticCheckError;
        public bool isTjkdError;
        public bool isZjfError;
        public int logInfoType;

        /// <summary>The messages of the 02 bill check.</summary>
        public HdLogDetail qdgc02Detail = new HdLogDetail();

        /// <summary>The entries of the project names (工程名) check.</summary>
        public List<HdLogEntry> gcMnList = new List<HdLogEntry>();

        /// <summary>The entries of the check types (核对类型).</summary>
        public List<HdLogEntry> hdlxList = new List<HdLogEntry>();

        /// <summary>The entries of the direct costs (直接费) check.</summary>
        public List<HdLogEntry> zjfList = new List<HdLogEntry>();

        private readonly List<HdItem> hdItems = new List<HdItem>();
        private readonly List<CspItem> cspItems = new List<CspItem>();
        private readonly List<SoftWareItem> softWareItems = new List<SoftWareItem>();

        /// <summary>The machines that worked on the document.</summary>
        public List<HdItem> HdItems
        {
            get { return this.hdItems; }
        }

        /// <summary>The software locks that worked on the document.</summary>
        public List<CspItem> CspItems
        {
            get { return this.cspItems; }
        }

        /// <summary>The software that worked on the document.</summary>
        public List<SoftWareItem> SoftWareItems
        {
            get { return this.softWareItems; }
        }

        /// <summary>How many times the document was saved.</summary>
        public int SavedCount { get; set; }

        private readonly List<string> sinkLog = new List<string>();

        /// <summary>The lines WriteSinkLog wrote, oldest first.</summary>
        public IEnumerable<string> SinkLog
        {
            get { return this.sinkLog; }
        }

        /// <summary>
        /// True when a system error or any check's error flag is set.
        /// </summary>
        public bool HasError
        {
            get
            {
                return this.hasSysError || this.hasErrorInternalue || this.isCtlRuleError || this.isDiffError
                    || this.isFjClError || this.isGcClError || this.isLsdeError || this.isMcGgError
                    || this.isMmNameGgCzError || this.isMtZlError || this.isQdlxError
                    || this.isSgZlFticCheckError || this.isTjkdError || this.isZjfError;
            }
        }

        /// <summary>
        /// Notes the current save (its time and count) in the log.
        /// </summary>
        public void WriteSinkLog()
        {
            this.sinkLog.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " SavedCount=" + this.SavedCount);
        }

        /// <summary>
        /// The log as XML: the save count and, for each machine, lock and software entry, its
        /// kind, time index and hash (GetHashcode2), the form the project keeps (GcInfo.LogInfo).
        /// </summary>
        public System.Xml.Linq.XElement CreateMyHzm3()
        {
            var root = new System.Xml.Linq.XElement("Log", new System.Xml.Linq.XAttribute("SavedCount", this.SavedCount));
            foreach (RyjInfoLogByTimeBaseElement item in this.HdItems.Cast<RyjInfoLogByTimeBaseElement>()
                .Concat(this.CspItems).Concat(this.SoftWareItems))
            {
                root.Add(new System.Xml.Linq.XElement(item.GetType().Name,
                    new System.Xml.Linq.XAttribute("Time", item.时间索引 ?? ""),
                    new System.Xml.Linq.XAttribute("Hash", item.GetHashcode2())));
            }
            return root;
        }

        public void EmptyGcMms()
        {
            this.gcMnList.Clear();
        }

        public void ClearHdLxList()
        {
            this.hdlxList.Clear();
        }

        public void ClearZjfList()
        {
            this.zjfList.Clear();
        }
    }

    /// <summary>
    /// One entry of an HdLogInfo check list: what was checked and the message it gave.
    /// </summary>
    [Serializable]
    public class HdLogEntry
    {
        public string Name { get; set; }

        public string Message { get; set; }

        public HdLogEntry Clone()
        {
            return (HdLogEntry)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// The messages of one check of an HdLogInfo.
    /// </summary>
    [Serializable]
    public class HdLogDetail
    {
        private readonly List<string> messages = new List<string>();

        public List<string> Messages
        {
            get { return this.messages; }
        }

        /// <summary>Takes over other's messages, dropping its own.</summary>
        public void Assign(HdLogDetail other)
        {
            this.messages.Clear();
            if (other != null)
            {
                this.messages.AddRange(other.messages);
            }
        }

        public void Clear()
        {
            this.messages.Clear();
        }
    }

    /// <summary>
    /// 机器信息: a machine that worked on the document.
    /// </summary>
    public class HdItem : RyjInfoLogByTimeBaseElement
    {
        /// <summary>
        /// The folder of the machine's tool version and its configuration file.
        /// </summary>
        public string ExePath { get; set; }

        public string ExeFilePath { get; set; }

        private HardInfo hdInfo;

        /// <summary>The machine's hardware.</summary>
        public HardInfo HdInfo
        {
            get { return this.hdInfo; }
            set { this.hdInfo = value; }
        }

        public override uint GetHashcode2()
        {
            string text = this.hdInfo == null ? "" : "MachineName:" + this.hdInfo.MachineName + "\nBaseBoard:" + this.hdInfo.BaseBoard
                + "\nVolume:" + this.hdInfo.Volume + "\nMacs:" + this.hdInfo.Macs + "\n";
            return text.Hashcode();
        }

        protected override void AssignTo(object obj)
        {
            ((HdItem)obj).HdInfo = this.HdInfo;
        }
    }
}
