using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 当前分部分项: what the shown bill page (分部分项/技术措施) holds for the dialogs that work on it,
    /// the rations and bills of its selection and the project's calculation result info.
    /// </summary>
    public class FbFxBase
    {
        public FbFxBase(List<XmItem> fxGclList, List<XmItem> fxGljList, FbFxResultInfo resultInfo)
        {
            this.FxGclList = fxGclList;
            this.FxGljList = fxGljList;
            this.CxResultInfo = resultInfo;
        }

        /// <summary>
        /// 所选的定额: the rations among the selected rows (a ration is a row under another)
        /// </summary>
        public List<XmItem> FxGclList { get; private set; }

        /// <summary>
        /// 所选的清单: the bills among the selected rows (top-level rows)
        /// </summary>
        public List<XmItem> FxGljList { get; private set; }

        /// <summary>
        /// 计算结果信息: the project's tax mode and bill standard
        /// </summary>
        public FbFxResultInfo CxResultInfo { get; private set; }
    }

    /// <summary>
    /// 分部分项的计算结果信息
    /// </summary>
    public class FbFxResultInfo
    {
        /// <summary>
        /// 计税方式: 一般计税法, 简易计税法 or 营业税计税法 (the project's PayTaxMode)
        /// </summary>
        public string DqZzfs { get; set; }

        /// <summary>
        /// 清单标准代码 of the project
        /// </summary>
        public string FbBzDm { get; set; }
    }

    /// <summary>
    /// 工作区的配置
    /// </summary>
    public class WorkspaceConfig
    {
        private readonly FbFxConfig _fbFxConfig = new FbFxConfig();

        public FbFxConfig FbFxConfig
        {
            get { return _fbFxConfig; }
        }
        /// <summary>
        /// 页面数据文件: where the project-overview window writes the project's XML; none unless set
        /// </summary>
        public string JSFilePath { get; set; }
    }

    /// <summary>
    /// 分部分项的配置
    /// </summary>
    public class FbFxConfig
    {
        /// <summary>
        /// 清单分部换算: 合价方式可选 (the 定额/清单单价 choice of the batch conversion dialog); off unless set
        /// </summary>
        public bool Enable_Qqfbhs_Hzfh_Hd { get; set; }
    }
}
