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
    
        /// <summary>选中数据交给宿主的处理方式</summary>
        public RaldaZa.QD2013.BaseNavigation.ViewDataProcessor SelectHd;

        /// <summary>执行选用的处理方式</summary>
        public RaldaZa.QD2013.BaseNavigation.ViewDataProcessor ExInvokeData;

        /// <summary>交回数据的处理方式</summary>
        public RaldaZa.QD2013.BaseNavigation.ViewDataProcessor ReturnHd;

        /// <summary>执行前通知调用方</summary>
        public System.EventHandler EventHandler;

        /// <summary>记下所选数据的序号</summary>
        public RaldaZa.QD2013.BaseNavigation.NdColumn SetNdColumn;

        /// <summary>接收所选数据的各列值</summary>
        public System.Action<System.Collections.Generic.Dictionary<string, object>> SetResultHandle;

        /// <summary>交回数据后代替重新显示的处理</summary>
        public System.Action ReturnCustomData;

        /// <summary>操作的名称（提示中用，如 "调用"）</summary>
        public string OperaName;
    }
}
