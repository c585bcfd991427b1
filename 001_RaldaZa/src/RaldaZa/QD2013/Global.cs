using System;
using System.Windows.Forms;

using RaldaZa.Framework.Core;
using RaldaZa.Framework.Modality;
using RaldaZa.Framework.DI;
using RaldaZa.Framework.AppManager.Security;
using RaldaZa.Framework;
using RaldaZa.Framework.AppManager;

namespace RaldaZa.QD2013
{
    /// global variable
    public static class Global
    {
        /// <summary>
        /// Backing field for AiAssistantUrl. It is null until set.
        /// </summary>
        static String AIURL;

        /// <summary>
        /// Set by AppStart.Init. It stays null in background mode.
        /// </summary>
        public static AppWorkspace AppWorkspace
        {
            get;
            internal set;
        }
        /// <summary>
        /// Needs AppWorkspace to be set. Leading and trailing whitespace is removed from the log
        /// text.
        /// </summary>
        public static String GetVerInfo()
        {
            return Global.AppWorkspace.OperationWindow.LogText.Trim();
        }

        public static String AiAssistantUrl
        {
            get { return AIURL; }
            set { AIURL = value; }
        }

        /// <summary>
        /// Options of the material assignment to resource lines: copy the quantity when a
        /// material is assigned, split new materials by the old matching rule, and take the
        /// summed resources as main materials automatically. All off until set.
        /// </summary>
        public static bool IsCopySlFromMaterialFenpei { get; set; }
        public static bool IsNewMaterialSplitWithOldRule { get; set; }
        public static bool IsAutoJxzc { get; set; }

        /// <summary>
        /// 当前工程的设置（其他专业费率表 OK.QtList），随程序一份
        /// </summary>
        public static Model.CurrentProjectSetting CurrentProject { get; } = new Model.CurrentProjectSetting();

        /// <summary>
        /// The other ration tables (定额库) a ration is looked up in when the catalog's own table
        /// lacks it (WsDataContext.GetRation): table name to its structure; empty until filled.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> RationTableStructDict { get; } =
            new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 当前编辑模式（主材设备表的匹配按它取单价）；未设置时为默认模式
        /// </summary>
        public static Model.工具类.EditMode EditMode { get; set; }

        /// <summary> 历史记录名称中日期时间的格式 </summary>
        public const string DateFormat = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// 含税价：基准价 × 风险系数（%）× (1 + 税率%)；如基准价 100、系数 110、税率 13 得 124.3
        /// </summary>
        public static double GetHslJ(double jj, double shuil, double fxxs)
        {
            return jj * fxxs / 100 * (1 + shuil / 100);
        }

        /// <summary>
        /// 含税价去掉税：含税价 / (1 + 税率%)；如 113、税率 13 得 100
        /// </summary>
        public static double TaoGetHsjJ(double sjHsj, double shuil)
        {
            return sjHsj / (1 + shuil / 100);
        }

        /// <summary>
        /// 含税市场价相对于基准价含税的比率，即 GetHslJ 的风险系数（%）除以 100：含税价 / (基准价 × (1 + 税率%))；
        /// 如基准价 100、税率 13、含税价 124.3 得 1.1。基准价为 0 时为 0
        /// </summary>
        public static double TotalRate(Model.工具类.ClHz.HLRec rec)
        {
            double withTax = rec.Jj * (1 + rec.Shuil / 100);
            return withTax == 0 ? 0 : rec.Sj_Hsj / withTax;
        }

        /// <summary>
        /// The program's other settings by name (e.g. 重组时保留其它费 = 是); a name not set reads null.
        /// </summary>
        public static System.Collections.Specialized.StringDictionary OtherSetting { get; } =
            new System.Collections.Specialized.StringDictionary();

        /// <summary>
        /// Whether the fee views bind the control-price (控制价) fee rows (KzjModelList).
        /// </summary>
        public static bool IsKzjFeeBand { get; set; }

        /// <summary>
        /// The control-price (控制价) fee rows a bound 造价汇总 table keeps, by fee code (ID).
        /// </summary>
        public static System.Collections.Generic.List<Model.KzjModel> KzjModelList { get; } =
            new System.Collections.Generic.List<Model.KzjModel>();

        /// <summary> 序号 xh 所在单位工程的编号：序号去掉末四位（不足时为 0） </summary>
        public static string GetDwbh(int xh)
        {
            return (xh / 10000).ToString();
        }

        /// <summary>
        /// The document of the active document window (null without one).
        /// </summary>
        public static Model.Document Document
        {
            get
            {
                var workspace = AppWorkspace == null ? null : AppWorkspace.GetActiveDocumentWorkspace();
                return workspace == null ? null : workspace.Document;
            }
        }

        /// <summary>
        /// The bid head line reports show under their title; none until set.
        /// </summary>
        public static string BiaoKai { get; set; } = "";

        /// <summary>
        /// The name of the active project (its project information's name, else its own); empty without one.
        /// </summary>
        public static string GongChengName
        {
            get
            {
                var document = Document;
                if (document == null)
                    return "";
                return document.GcInfo != null && !string.IsNullOrEmpty(document.GcInfo.PrName) ? document.GcInfo.PrName : document.Name;
            }
        }

        /// <summary>
        /// The open projects and the active item for the enterprise data pane; null until the application gives one.
        /// </summary>
        public static GlobalWorkspace Workspace { get; set; }

        /// <summary>
        /// Whether the signed-in user is an administrator. No sign-in is confirmed in this build, so never.
        /// </summary>
        public static bool CurrentUserIsAdmin
        {
            get { return false; }
        }

        /// <summary>
        /// The main window (the application workspace).
        /// </summary>
        public static Form MainForm
        {
            get { return AppWorkspace; }
        }

        /// <summary>
        /// The bill settings (decimals of quantities).
        /// </summary>
        public static QdSetting QdSetting { get; } = new QdSetting();
    }
}
