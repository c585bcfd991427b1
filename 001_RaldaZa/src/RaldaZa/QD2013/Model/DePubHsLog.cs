using System;
using System.Linq;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class DePubHsLog : BaseDeHsLog
    {
        public DePubHsLog()
        {
        }

        /// <summary>
        /// A log owned by the DeHs that keeps it (DeHs.NewHsLog).
        /// </summary>
        public DePubHsLog(object owner)
            : base(owner)
        {
        }


        string hsOprs;

        public string HsOprs
        {
            get { return hsOprs; }
            set { hsOprs = value; }
        }

        string unHsOprs;

        public string UnHsOprs
        {
            get { return unHsOprs; }
            set { unHsOprs = value; }
        }

        public override void UnExcute(XmItem xmItem)
        {
            // Removes every HLItem whose Bh is one of this step's codes.
            List<string> lbList = GetAllHSbh().ToList();
            lbList.Reverse();
            List<HLItem> removeHL = xmItem.hlList.FindAll(p => lbList.Contains(p.BH));
            new ListRemove<HLItem>(removeHL).Log(新增模板, 清空对应模板);
        }

        public override void Excute(XmItem xmItem)
        {
            // Only checks. It stops at the first code with no matching HLItem whose Mh and DEBh
            // are null, and shows a prompt.
            foreach (var item in GetAllHSbh())
            {
                HLItem hl = xmItem.hlList.Find(p =>
                    p.BH == item
                      && p.Mh == null
                      && p.DEBH == null
                    );
                if (hl == null)
                {
                    new 智能提示("安照抽换工作管理接收信息,对象已被删除!").Show();
                    return;
                }
            }
        }

        public override void HsCopy(XmItem xm, XmItem curDeItem, List<HLItem> bhChangedHlList, Action<XmItem, string> action)
        {
            // A shallow clone, so reference fields are shared with this log.
            DePubHsLog lastNewLog = MemberwiseClone() as DePubHsLog;
            lastNewLog.Log(RemovePropDEBhHL(lastNewLog.复制空模板));
            lastNewLog.HsOprs = HsOprs.ToString();
            lastNewLog.UnHsOprs = UnHsOprs.ToString();
            string bh = 删除编号;
            // When 删除编号 is among the changed codes, the callback runs in its place. Otherwise the
            // clone's log is taken over only while hstm is set.
            if (bhChangedHlList.Exists(p => p.BH == bh))
            {
                if (action != null)
                    action(xm, bh);
            }
            else if (DataBase.Instance.hstm)
            {
                Log(lastNewLog.Log);
            }
        }

        /// <summary>
        /// 判断本次操作和上次操作的状态
        /// </summary>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool IsFrontOperation(DePubHsLog log)
        {
            // False when any 新增模板 entry lacks DEBh or any 清空对应模板 entry has one.
            bool isAddTrue = 新增模板.Exists(p => p.DEBH == null);
            bool isAddFalse = 清空对应模板.Exists(p => p.DEBH != null);
            if (isAddTrue || isAddFalse)
                return false;
            return true;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public int HSCount { get; set; }
        public string HsName { get; set; }
        public long ID { get; set; }
        public bool IsSplitRgfjs { get; set; }
        public string Json { get; set; }
        public System.DateTime OprTime { get; set; }
        public string HsTime { get; set; }

        /// <summary>
        /// The record of what the adjustment changed; undoing it rolls the adjustment back
        /// (DeHs.CalcelHs).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IMemento Memento { get; set; }

        /// <summary>
        /// The quota lines this conversion added.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<HLItem> 新增模板 { get; set; } = new List<HLItem>();

        /// <summary>
        /// The quota lines this conversion cleared.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<HLItem> 清空对应模板 { get; set; } = new List<HLItem>();

        /// <summary>
        /// The code of the line this conversion deleted.
        /// </summary>
        public string 删除编号 { get; set; }

        /// <summary>
        /// Copies of the lines this conversion added (new lines, the added ones stay as they are).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<HLItem> 复制空模板
        {
            get
            {
                return 新增模板.Select(p =>
                {
                    HLItem copy = new HLItem();
                    copy.DeepCopyFrom(p);
                    return copy;
                }).ToList();
            }
        }

        /// <summary>
        /// The codes (BH) of the lines this conversion added, in the order they were added.
        /// </summary>
        public IEnumerable<string> GetAllHSbh()
        {
            return 新增模板.Select(p => p.BH);
        }

        /// <summary>
        /// The lines with their rations code (DEBH) cleared; the same list is returned.
        /// </summary>
        public static List<HLItem> RemovePropDEBhHL(List<HLItem> lines)
        {
            lines.ForEach(p => p.DEBH = null);
            return lines;
        }

        /// <summary>
        /// The lines become the ones this conversion added.
        /// </summary>
        public void Log(List<HLItem> lines)
        {
            新增模板 = lines;
        }

        /// <summary>
        /// Hands the lines this conversion added to another log (its Log).
        /// </summary>
        public void Log(Action<List<HLItem>> log)
        {
            log(新增模板);
        }

        public double AdditionalCoefficient { get; set; }

        public XmItem Child { get; set; }

        public string C0 { get; set; }

        public string RAW_CONTENT { get; set; }

        public double Totalvalue { get; set; }

        public double Tzxs { get; set; }

        public XmItem Xxjj { get; set; }

        public XmItem Zdjj { get; set; }

        public XmItem Gljj { get; set; }

        public double Number { get; set; }

        public double SupperValue { get; set; }
    }
}
