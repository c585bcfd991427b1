using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The kinds of event the history of the check records.
    /// </summary>
    public enum CxXmGcJsEventType
    {
        当期所有计价文件发生变更 = 0
    }

    /// <summary>
    /// The cost summary lines the bill page sets the amounts of.
    /// </summary>
    public enum CsdisplayXh
    {
        恒价钱合计 = 0,
        规费合计 = 1,
        税金 = 2
    }

    /// <summary>
    /// The value of a summary line the bill page sets.
    /// </summary>
    public enum ExpField
    {
        金额 = 0
    }

    /// <summary>
    /// The pricing modes a cost base is set to.
    /// </summary>
    public static class cglQfpzBase
    {
        public const string 计价模式_清单计价 = "清单计价";
    }

    /// <summary>
    /// One record of the history of the check: the totals given (FzMemento) and those of each row
    /// (RowMementos), each with its input and output step totals.
    /// </summary>
    public class GcHistoryRecord
    {
        public string User { get; set; }
        public string XmlId { get; set; }
        public string PropertyName { get; set; }
        public CxXmGcJsEventType EventType { get; set; }
        public GcMemento FzMemento { get; set; }
        public List<GcMemento> RowMementos { get; } = new List<GcMemento>();
    }

    public class GcMemento
    {
        public GcStepTotals 投标人工作输入因子 { get; set; }
        public GcStepTotals 投标人工作输出因子 { get; set; }
    }

    /// <summary>
    /// The history of the check, kept while the program runs.
    /// </summary>
    public static class Utility
    {
        internal static readonly List<GcHistoryRecord> History = new List<GcHistoryRecord>();

        /// <summary>
        /// The newest record of the project, user and event (查询历史记录并倒序且LIMIT1); with none yet, one
        /// made of the project's step totals as they stand, the totals given and two rows.
        /// </summary>
        public static GcHistoryRecord 查询历史记录并倒序且LIMIT1(GcBase gcBase, string propertyName, CxXmGcJsEventType eventType, string user, string xmlId, string keyPropertyName, bool includeExcluded)
        {
            GcHistoryRecord newest = History.LastOrDefault(r => r.XmlId == xmlId && r.User == user && r.EventType == eventType && r.PropertyName == propertyName);
            if (newest != null) return newest;
            return NewRecord(gcBase, propertyName, eventType, user);
        }

        internal static GcHistoryRecord NewRecord(GcBase gcBase, string propertyName, CxXmGcJsEventType eventType, string user)
        {
            GcStepTotals totals = gcBase.GetStepTotals(propertyName);
            var record = new GcHistoryRecord { User = user, XmlId = gcBase.XmlId, PropertyName = propertyName, EventType = eventType };
            record.FzMemento = new GcMemento { 投标人工作输入因子 = totals.Copy(), 投标人工作输出因子 = totals.Copy() };
            record.RowMementos.Add(new GcMemento { 投标人工作输入因子 = totals.Copy(), 投标人工作输出因子 = totals.Copy() });
            record.RowMementos.Add(new GcMemento { 投标人工作输入因子 = totals.Copy(), 投标人工作输出因子 = totals.Copy() });
            return record;
        }
    }

    /// <summary>
    /// A user of the check. Sign-in is refused in this program, so the user is always one not
    /// signed in (no name), and the platform settings are none.
    /// </summary>
    public class CxUser
    {
        public string 用户姓名 { get; set; } = "";

        public static readonly CxBaseDataManager BaseDataManager = new CxBaseDataManager();
    }

    public class CxBaseDataManager
    {
        /// <summary>
        /// The platform's setting of the indicator ration year; none without sign-in.
        /// </summary>
        public object Check_工程指标定额年份()
        {
            return null;
        }
    }

    /// <summary>
    /// The platform settings (平台设置) a signed-in user has.
    /// </summary>
    public class 平台设置
    {
        public string 工程指标定额年份 { get; set; }
    }

    /// <summary>
    /// The signed-in user (用户登录因子): sign-in is refused, so it is one not signed in.
    /// </summary>
    public static class UserControllerX
    {
        public static CxUser 用户登录因子 { get { return new CxUser(); } }
    }
}
