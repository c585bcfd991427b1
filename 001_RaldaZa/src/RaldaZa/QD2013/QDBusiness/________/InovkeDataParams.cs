using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// Options carried as public fields. Unset fields stay false or the enum's zero value.
    /// </summary>
    public class InovkeDataParams
    {
        /// <summary>
        /// 行为种类
        /// </summary>
        public InvokeDataActionKind Kind;
        /// <summary>
        /// 是否套用上期
        /// </summary>
        public bool IsApplySl;
        /// <summary>
        /// 是否下个清单,单价复用功能有用到
        /// </summary>
        public bool IsNextQd;
        /// <summary>
        /// 是否中保留单价
        /// </summary>
        public bool KeepDj;

        /// <summary>Told the failures of a run (their text).</summary>
        public System.Action<string> failMessageAction;

        /// <summary>Told each bill item filled, with what was filled.</summary>
        public System.Action<RaldaZa.QD2013.Model.XmItem, object> EachAction;

        public void OnEach(RaldaZa.QD2013.Model.XmItem qd, object filled)
        {
            if (EachAction != null)
                EachAction(qd, filled);
        }
            /// <summary>The history search configuration a search view is made with.</summary>
        public GcDataSearchConfig Config;

        /// <summary>What a search view does with the row it hands on.</summary>
        public GcDataSearchModel.InovkeDataAction ExecuteDelegate;
    }
}
