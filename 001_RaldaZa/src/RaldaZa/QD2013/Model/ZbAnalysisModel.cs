using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    // The kinds the index analysis (指标分析, QdAnalyze.ZbProjectHelper) sorts the project's parts by.

    /// <summary>The kind of a fee row of a sub-item work (分项工程) in the index analysis.</summary>
    public enum FxgcType
    {
        None = 0,
        直接费,
        措施费,
        二次运输费,
    }

    /// <summary>How a single project's estimate is made: by unit (按单位估算) or by amount (按金额估算).</summary>
    public enum JgGsType
    {
        按单位估算 = 0,
        按金额估算,
    }

    /// <summary>The specialty (专业) of a fee kind.</summary>
    public enum Specialty
    {
        None = 0,
        Building,
        Pipeline,
    }

    /// <summary>What a fee kind is based on (支撑主体): pricing (计价) or labour (人工费).</summary>
    public enum Feezhicheng
    {
        None = 0,
        Jijia,
        Rengongfei,
    }

    /// <summary>The fee items of a fee gathering (费用汇总).</summary>
    public enum MappingFeeItem
    {
        人工费 = 0,
        材料费,
        机械费,
        企业管理费,
        利润,
    }

    /// <summary>The kind of a coefficient record (计算方式).</summary>
    public enum JsType
    {
        None = 0,
        Gcfbkyljsx,
    }

    /// <summary>The kind (工程管理类型) of a coefficient record of a catalog (GcZbGongshiItem).</summary>
    public enum Gcgllx
    {
        None = 0,
        Bzfnj,
        Qyglftzjrgnjxszzlr,
        Sjgclxsqmqk,
        Jjgczjldjdfzb,
        Rgfjs,
        Qyglftzjrgnjxsf,
        Jxssjygnjkllr,
        Jjgclrfx,
    }

    /// <summary>The segment (分段) of a material quotation row: labour, main material, machine, amortisation.</summary>
    public enum MaterialQuotetionSegmentType
    {
        人工 = 0,
        材料,
        主材,
        机械,
        摊销,
    }

    /// <summary>The fee bases (取费基数) of a fee value.</summary>
    public static class FeeBaseBH
    {
        /// <summary>The base of the whole (总价).</summary>
        public const string Z = "Z";
    }

    /// <summary>The material kinds (MatFx) the index analysis names.</summary>
    public static class MaterialQuotetionInfo
    {
        /// <summary>主材费 (main material) rows.</summary>
        public const string Zcfxmf = "主材费";

        /// <summary>机械台班费 (machine) rows.</summary>
        public const string Jxbhmf = "机械费";
    }

    /// <summary>The kinds of catalog levels (Catalog.CatalogKind).</summary>
    public static class Catalog
    {
        public enum CatalogKind
        {
            Project = 0,
            Portfolio,
            ProjectFacility,
            Unit,
            Work,
        }
    }

    /// <summary>A fee kind (费用类别) of a catalog of the index analysis.</summary>
    public class FeeType
    {
        public Specialty Zhuanye { get; set; }
        public Feezhicheng Zhichengzhu { get; set; }

        /// <summary>The fee-rate class (计价费率类别); "-1" for a unit project priced on its own.</summary>
        public string JjfllbId { get; set; } = "-1";
    }

    /// <summary>The fee base (取费基数) of a fee value.</summary>
    public class FeeBase
    {
        public bool BfireNo { get; set; }
        public string FeeBaseBh { get; set; }
    }

    /// <summary>A fee value (费用值) of a sub-item work's fee row.</summary>
    public class FeeValue : Element
    {
        public FeeBase FeeBase { get; set; } = new FeeBase();

        /// <summary>The sub-item work (fee row) the value belongs to.</summary>
        public Fxgc ParentFxgc { get; set; }
    }

    /// <summary>A coefficient record (工程指标公式) of a catalog: its number (Guid), formula and kind.</summary>
    public class GcZbGongshiItem
    {
        public string Guid { get; set; }
        public string GcName { get; set; }
        public string GcStr { get; set; }
        public JsType JsType { get; set; }
        public Gcgllx Gcgllx { get; set; }
        public double Value { get; set; }
    }

    /// <summary>The formula (公式) an element's index was last worked out by.</summary>
    public class GcZbGgsItem
    {
        public string GcZbGs { get; set; }
    }

    /// <summary>The target of an element set to a base value (设定为): the value set and the value reached.</summary>
    public class BaseFixValue
    {
        public double TargetValue { get; set; }
        public double Value { get; set; }
    }

    /// <summary>A row of a material quotation: its segment.</summary>
    public class MaterialQuotetionItem : Element
    {
        public MaterialQuotetionSegmentType SegmentType { get; set; }
    }

    /// <summary>
    /// A material of the project's material summary as the index analysis reads it (材料报价): its kind (MatFx),
    /// its rows and consumption.
    /// </summary>
    public class MaterialQuotetion : Element
    {
        public string MatFx { get; set; }
        public double BorrowCost { get; set; }
        public bool HavePlan { get; set; }
        public double Consume { get; set; }
        public double PlanConsume { get; set; }
        public bool _IsZyglMatched { get; set; }

        private readonly List<MaterialQuotetionItem> _items = new List<MaterialQuotetionItem> { new MaterialQuotetionItem() };

        public override List<MaterialQuotetionItem> Items
        {
            get { return _items; }
        }
    }

    /// <summary>The working-procedure consumption settings (工序消耗配置) of an index template.</summary>
    public class ClGxConfig
    {
        public string Name { get; set; }
        public double Consume { get; set; }
    }

    /// <summary>
    /// The attributes (工程属性) of a catalog the index analysis reads: the division and grading code of a single
    /// or unit project (its code, else its name), the fee basics of the project.
    /// </summary>
    public class ProjectAttribute
    {
        private readonly GcCatalog _catalog;

        public ProjectAttribute(GcCatalog catalog)
        {
            _catalog = catalog;
        }

        public string 单项工程划分 { get { return _catalog.Code ?? _catalog.Name; } }
        public string 单项工程分级码 { get { return _catalog.GcBhWbs; } }
        public string 单位工程划分 { get { return _catalog.Code ?? _catalog.Name; } }
        public string 单位工程分级码 { get { return _catalog.GcBhWbs; } }

        /// <summary>Whether the project is priced by building use (建筑用途, 按用途): not here.</summary>
        public bool IsJjYt { get; set; }

        public FeeBasic FeeBasic { get; } = new FeeBasic();
    }

    /// <summary>
    /// The fee basics of a project (取费基础): its district class (区域类别) for the coefficient tables.
    /// </summary>
    public class FeeBasic
    {
        /// <summary>The district class (区域类别, 1 市区) the tables' rows are picked by.</summary>
        public double Xzqd { get; set; } = 1;

        public double GetXzqd()
        {
            return Xzqd;
        }

        /// <summary>The district class of table 115 (工程附表 115, 区域类别) for the project.</summary>
        public double GetGcfbJljx115QDLX(Document doc)
        {
            return Xzqd;
        }
    }

    /// <summary>The business settings of a project (业务设置) the index analysis reads.</summary>
    public class BusinessData
    {
        /// <summary>The scheme (计算方案) the index analysis starts with; empty for the configuration's first.</summary>
        public string DefaultAnalyzeMode { get; set; } = "";

        /// <summary>Whether the template's other-fee children are chosen by the user (不自动同步).</summary>
        public bool TemplateQtfyChildchose { get; set; }
    }

    /// <summary>The settings of the construction tasks (建设任务) coefficients.</summary>
    public class JzrwConfig
    {
        /// <summary>The formula of the labour coefficient (人工费工程量系数), of the district class.</summary>
        public string RengongfeiGclxsye { get; set; } = "1";
    }

    /// <summary>The system settings of a project the index analysis reads.</summary>
    public class SystemSetting
    {
        public BusinessData BusinessData { get; } = new BusinessData();
        public JzrwConfig JzrwConfig { get; } = new JzrwConfig();
    }

    /// <summary>The coefficient adjustment rates (系数调整) of the index analysis, by table row.</summary>
    public class XstzRates
    {
        public string _115_4_6 { get; set; } = "0";
    }

    /// <summary>The shared index configuration (公共指标配置) of a project: its environment items and rates.</summary>
    public class ZbCommunalConfig
    {
        public List<EnvItemList> EnvItemList { get; } = new List<EnvItemList>();
        public XstzRates XstzRates { get; } = new XstzRates();
    }

    /// <summary>The head of a project file the index analysis reads: the workflow it stands in (工作流程).</summary>
    public class FileHead
    {
        public string WorkflowInfo { get; set; }
    }

    /// <summary>A fee value class item (费用分类值) of a single project, tied to a sub-item work's fee code.</summary>
    public class FeeValueClsItem : Element
    {
        public string RelatedFxCode { get; set; }
        public GcCatalog Catalog { get; set; }
    }
}
