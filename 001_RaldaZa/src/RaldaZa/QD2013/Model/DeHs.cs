using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程核算文件
    /// </summary>
    [Serializable]
    public class DeHs : Element
    {
        /// <summary>
        /// 核算日志
        /// </summary>
        private ElementList<DePubHsLog> hsLogs;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DeHs()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="owner"></param>
        public DeHs(object owner)
            : base(owner)
        {

        }

        /// <summary>
        /// 核算日志列表
        /// </summary>
        public ElementList<DePubHsLog> DePubHsLogs
        {
            // Neither constructor creates this list. It must be assigned before NewHsLog,
            // CalcelLastHs or CalcelAllHs, which use it without a null check.
            get
            {
                return hsLogs;
            }

            set
            {
                hsLogs = value;
            }
        }

        /// <summary>
        /// 创建一个新的核算日志
        /// </summary>
        /// <param name="hsType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DePubHsLog NewHsLog(HsType hsType, string name)
        {
            DePubHsLog hsLog = NewHsLog();

            hsLog.HsName = name;

            hsLog.HsType = hsType;

            return hsLog;
        }

        /// <summary>
        /// 创建一个新的核算日志
        /// </summary>
        /// <returns></returns>
        public DePubHsLog NewHsLog()
        {
            DePubHsLog hsLog = new DePubHsLog(this);

            // The log is listed before name and type are filled in, so it appears in GetHsText and
            // the cancel searches immediately.
            this.DePubHsLogs.Add(hsLog);

            return hsLog;
        }

        /// <summary>
        ///  取消核算
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="hsLog"></param>
        /// <returns></returns>
        public bool CalcelHs(XmItem xmItem, DePubHsLog hsLog)
        {
            if (DePubHsLogs == null)
                return false;

            // Only Gczl logs carry a memento that is rolled back. Other types are just dropped
            // from the log.
            if (hsLog.HsType == HsType.Gczl)
            {
                RollBackCalculator hsCalc = new RollBackCalculator(xmItem, new MementoList() { hsLog.Memento });

                hsCalc.Calc();
            }

            // Removal happens after the rollback. If Calc throws, the log entry stays.
            DePubHsLogs.Remove(hsLog);

            return true;
        }

        /// <summary>
        ///  取消核算
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="hsId"></param>
        /// <returns></returns>
        public bool CalcelHs(XmItem xmItem, long hsId)
        {
            if (DePubHsLogs == null)
                return false;

            // Throws when two logs share an Id.
            DePubHsLog item = DePubHsLogs.SingleOrDefault(p => p.ID == hsId);

            if (item == null)
                return false;

            return CalcelHs(xmItem, item);
        }

        /// <summary>
        /// 取消上一次指定类型的核算
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="hsType"></param>
        /// <returns></returns>
        public bool CalcelLastHs(XmItem xmItem, HsType hsType)
        {
            // The last entry in list order is the most recently added log of this type.
            DePubHsLog item = DePubHsLogs.Where(p => p.HsType == hsType).LastOrDefault();

            if (item == null)
                return false;

            return CalcelHs(xmItem, item);
        }

        /// <summary>
        /// 取消所有指定的核算
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="hsType"></param>
        /// <returns></returns>
        public bool CalcelAllHs(XmItem xmItem, HsType hsType)
        {
            // All cancellations of this call run inside one Transaction, which is disposed even if
            // one of them throws.
            using (Transaction t = new Transaction())
            {
            int index = DePubHsLogs.Count;

            // Counts down because CalcelHs removes the entry. With 3 logs it visits index 2, 1, 0
            // without skipping any.
            while (index > 0)
            {
                index--;

                if (DePubHsLogs[index].HsType == hsType)
                    CalcelHs(xmItem, DePubHsLogs[index]);
            }
            }
            // Returns true even when no log matched.
            return true;
        }

        /// <summary>
        /// 取消所有的核算
        /// </summary>
        /// <param name="xmItem"></param>
        /// <returns></returns>
        public bool CalcelAllHs(XmItem xmItem)
        {
            using (Transaction t = new Transaction())
            {
                int index = DePubHsLogs.Count;

                while (index > 0)
                {
                    index--;

                    // Keeps every log whose type, as integer text, occurs in "1234": 1, 2, 3 and
                    // 4, but also 12 or 234. All others are undone.
                    if (!"1234".Contains(((int)DePubHsLogs[index].HsType).ToString()))
                    {
                        CalcelHs(xmItem, DePubHsLogs[index]);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取核算文本
        /// </summary>
        /// <returns></returns>
        public string GetHsText()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("核算日志：");

            foreach (var item in DePubHsLogs)
            {
                // One line per log, in list order. HsTime is written with its default ToString.
                sb.AppendLine("-" + item.HsTime + " " + item.HsName);
            }

            sb.AppendLine("未完待续...");

            return sb.ToString();
        }

        /// <summary>
        /// The value kept in hsLogs.
        /// </summary>
        public ElementList<DePubHsLog> HsLogs
        {
            get { return this.hsLogs; }
            set { this.hsLogs = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Content { get; set; }
        public string HsGzHs { get; set; }
        public bool IsDlQf { get; set; }

        private XmValueStoreInfo _storeXmValue;

        private XmValueStoreInfo _lastStoreXmValue;

        /// <summary>
        /// The item's values as the conversion keeps them (walked with the DeHsLogType stores);
        /// created empty, owned by this DeHs, on first read.
        /// </summary>
        public XmValueStoreInfo UseStoreXmValue
        {
            get
            {
                if (_storeXmValue == null)
                {
                    _storeXmValue = new XmValueStoreInfo(this);
                    _storeXmValue.StoreType = StoreElementType.DeHsLogType;
                }
                return _storeXmValue;
            }
        }

        /// <summary>
        /// The values the last conversion started from, with the quota items (Des) they held;
        /// created empty on first read.
        /// </summary>
        public XmValueStoreInfo UseLastStoreXmValue
        {
            get
            {
                if (_lastStoreXmValue == null)
                {
                    _lastStoreXmValue = new XmValueStoreInfo(this);
                    _lastStoreXmValue.StoreType = StoreElementType.DeHsLogType;
                }
                return _lastStoreXmValue;
            }
        }

        /// <summary>
        /// The coefficient the logged conversions put on quantities of the given kind: the
        /// product of the logs' coefficients (Value1), a log without one counting as 1; 1 when
        /// there is no log.
        /// </summary>
        public double GetHs(HsElementType type)
        {
            double hs = 1;
            if (DePubHsLogs == null)
                return hs;
            foreach (DePubHsLog log in DePubHsLogs)
            {
                if (log.Value1 != 0)
                    hs *= log.Value1;
            }
            return hs;
        }
    }
}
