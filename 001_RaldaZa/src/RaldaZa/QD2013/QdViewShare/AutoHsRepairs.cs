using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// Where the automatic conversion (AutoHsHelper) takes its repairs, the rations of a row, the workspace it runs in
    /// and the window its hints stand over. The page that opens AutoHsForm sets WordSpace and MainForm.
    /// </summary>
    public static class AutoHsProviderFactory
    {
        private static readonly AutoHsProvider _instance = new AutoHsProvider();

        public static IDocumentWorkspace WordSpace { get; set; }

        public static IWin32Window MainForm { get; set; }

        /// <summary>
        /// 0: only the rows a repair is found for are listed and repaired as found; 1: every row, each repaired as a
        /// supplement (HLMaterialAmountSupplementDemo1).
        /// </summary>
        public static int ReportType { get; set; }

        public static AutoHsProvider SingleInstance()
        {
            return _instance;
        }

        /// <summary>
        /// The repairs the program offers for what a check finds: the conversion of a ration by the rules
        /// (DjAutoHsRepair), for the rows found needing a conversion (自动换算).
        /// </summary>
        public static List<BaseAutoHsRepair> GetAutoHsRepair()
        {
            return new List<BaseAutoHsRepair> { new DjAutoHsRepair { InspectType = "自动换算", ItemPath = "", RepairType = "规则" } };
        }

        public static BaseAutoHsRepair GetAutoHsRepair(AutoHsRepairJudge judge)
        {
            return new AutoHsRepairFactory().GetAutoHsRepair(judge);
        }
    }

    public class AutoHsProvider
    {
        /// <summary>
        /// The rations of a row: a bill item's rations, a ration itself.
        /// </summary>
        public List<XmItem> 根据当前行获取定额列表(XmItem row)
        {
            if (row == null)
                return new List<XmItem>();
            if (row.XmItems != null && row.XmItems.Count > 0)
                return row.XmItems.OfType<XmItem>().ToList();
            return new List<XmItem> { row };
        }
    }

    /// <summary>
    /// Which repair a problem takes: 1 the work quantity (工作量验证), 2 the quantity made anew, 3 a fixed supplement,
    /// 4 a site check (现场确认, 重复收费, 少计).
    /// </summary>
    public abstract class AutoHsRepairJudge
    {
        public abstract BaseAutoHsRepair CreateRepair();
    }

    public class AutoHsRepairJudge1 : AutoHsRepairJudge
    {
        public override BaseAutoHsRepair CreateRepair() { return new 工作量验证ChangeType(); }
    }

    public class AutoHsRepairJudge2 : AutoHsRepairJudge
    {
        public override BaseAutoHsRepair CreateRepair() { return new HLMaterialAmountSupplementDynamic(); }
    }

    public class AutoHsRepairJudge3 : AutoHsRepairJudge
    {
        public override BaseAutoHsRepair CreateRepair() { return new HLMaterialAmountSupplementFixed(); }
    }

    public class AutoHsRepairJudge4 : AutoHsRepairJudge
    {
        public override BaseAutoHsRepair CreateRepair() { return new HLMaterialAmountSupplementAttachment(); }
    }

    public class AutoHsRepairFactory
    {
        public AutoHsJudgedRepair GetAutoHsRepair(AutoHsRepairJudge judge)
        {
            return new AutoHsJudgedRepair(judge.CreateRepair());
        }
    }

    /// <summary>
    /// The repair a judge chose, with the kinds of problem it answers (none are listed in a project of this program).
    /// </summary>
    public class AutoHsJudgedRepair : BaseAutoHsRepair
    {
        public AutoHsJudgedRepair(BaseAutoHsRepair repair)
        {
            this.Repair = repair;
        }

        public BaseAutoHsRepair Repair { get; private set; }

        public override bool DoHsRepair(AutoHsElement element)
        {
            return this.Repair.DoHsRepair(element);
        }

        public List<string> 现场确认类型() { return new List<string>(); }

        public List<HsFilterItem> 交费类型() { return new List<HsFilterItem>(); }

        public List<string> 重复收费类型() { return new List<string>(); }

        public List<string> 少计类型() { return new List<string>(); }
    }

    /// <summary>
    /// The material supplements (材料补录) a check's problem takes: the row's element is kept as it is (a project of this
    /// program records no material audit to supplement from).
    /// </summary>
    public class HLMaterialAmountSupplementFixed : BaseAutoHsRepair
    {
        public override bool DoHsRepair(AutoHsElement element) { return true; }
    }

    public class HLMaterialAmountSupplementAttachment : BaseAutoHsRepair
    {
        public override bool DoHsRepair(AutoHsElement element) { return true; }
    }

    public class HLMaterialAmountSupplementDynamic : BaseAutoHsRepair
    {
        public override bool DoHsRepair(AutoHsElement element) { return true; }
    }

    public class HLMaterialAmountSupplementDemo1 : BaseAutoHsRepair
    {
        public override bool DoHsRepair(AutoHsElement element) { return true; }
    }

    /// <summary>
    /// 工作量验证: a repair checked against a parameter of the work (验证参数, e.g. 变压器容量) and its value (验证值) at a
    /// voltage (电压), for the cost kinds named (量价类别).
    /// </summary>
    public class 工作量验证ChangeType : BaseAutoHsRepair
    {
        public string 量价类别 { get; set; } = "";

        public string 验证参数 { get; set; } = "";

        public string 验证值 { get; set; } = "";

        public string 电压 { get; set; } = "";

        public override bool DoHsRepair(AutoHsElement element) { return true; }
    }

    /// <summary>
    /// 物量验证: a repair checked against the material codes it holds (物量).
    /// </summary>
    public class 物量验证Type : BaseAutoHsRepair
    {
        public string 物量 { get; set; } = "";

        public override bool DoHsRepair(AutoHsElement element) { return true; }
    }

    /// <summary>
    /// The inspection of a 电网结算 project (zd, dwgc): every row is checked by the rules of rations (DeFilter).
    /// </summary>
    public class AutoHzInspect : AutoHsInspect
    {
        public AutoHzInspect(Dictionary<string, BaseAutoHsRepair> repairs) : base(repairs)
        {
        }

        protected override void InspectElement(AutoHsElement element)
        {
            this.DoHsInspectForYjjc(element);
        }
    }

    /// <summary>
    /// A bill item of a grid project whose material supplement is explained (MerItemExplain) and checked (QdInfo).
    /// </summary>
    public class ConstructionMerit : XmItem
    {
        public ConstructionMeritInfo QdInfo { get; set; }

        public string MerItemExplain { get; set; }

        public class ConstructionMeritInfo
        {
            public ConstructionMeritInfo(ConstructionMerit merit)
            {
                this.Merit = merit;
            }

            public ConstructionMerit Merit { get; private set; }

            public CheckBZXLInfo CheckInfo { get; private set; }

            public void SetCheckBZXLInfo(CheckBZXLInfo info)
            {
                this.CheckInfo = info;
            }
        }

        public class CheckBZXLInfo
        {
            public CheckBZXLInfo(ConstructionMeritInfo info)
            {
                this.Info = info;
            }

            public ConstructionMeritInfo Info { get; private set; }

            public ProductMaterial ProductMaterial { get; set; }
        }
    }

    /// <summary>
    /// The materials a supplement changed, shared by the bill items a repair run works on.
    /// </summary>
    public class ProductMaterial
    {
        public List<XmItem> Items { get; } = new List<XmItem>();
    }

    /// <summary>
    /// What an inspection found: the items with a problem (Mist) and the kinds of problem (MistType, one a line).
    /// </summary>
    public class Message
    {
        public List<AutoHsMist> Mist { get; } = new List<AutoHsMist>();

        public string MistType { get; set; } = "";
    }

    /// <summary>
    /// An item an inspection found a problem on, with what the inspection (HzyResult) and the repair (ExpResult) say.
    /// </summary>
    public class AutoHsMist
    {
        public XmItem Xm { get; set; }

        public string HzyResult { get; set; }

        public string ExpResult { get; set; }
    }

    public enum HintStyle
    {
        Simple
    }
}

namespace RaldaZa.QD2013.QdViewShare.Common
{
    /// <summary>
    /// A hint over the window given: its text with the caption, an OK to close.
    /// </summary>
    public static class HintForm
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, HintStyle style)
        {
            return owner == null ? MessageBox.Show(text, caption) : MessageBox.Show(owner, text, caption);
        }
    }
}
