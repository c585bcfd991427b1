/*
 * Wraps a BillQuantityForm in the set of members the band helper reads and writes, so the helper
 * can drive the bill view. The constructor copies the view's tree, the Zjfs column and the "gcl"
 * column once, and ProjectData sends refreshes back to the view. The top-level items always come
 * fresh from the workspace's active catalog. CalcGclCost totals their Gcl into 设计, and GclCbfap
 * copies that total into 计算前, so CalcGclCost must run first for 计算前 to see a current sum. The
 * small types below are plain holders with defaults, so a new host never has a null table, query
 * or cost object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.BillQuantity;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.Actions
{
    /// <summary>
    /// 工程量视图（BillQuantityForm）的计算宿主，FbfxBandHelper 的 host：其项目树即视图的树，所示的项目为工作区活动类别的项目；
    /// 计算表、费用与投资比例等为其自身的值（本程序的计算不经过它）。
    /// </summary>
    public class MainForm
    {
        private readonly BillQuantityForm _view;

        /// <summary>
        /// The view's tree and columns are read only here, so a column the view replaces later is
        /// not followed.
        /// </summary>
        public MainForm(BillQuantityForm view)
        {
            _view = view;
            treeEditList = view.treeEditList;
            Zjfs = view.Zjfs;
            // The column is found by its field name "gcl"; the sum in CalcGclCost reads XmItem.Gcl
            // and not this column.
            Gcl = view.tlItems.Columns["gcl"];
            // ProjectData keeps the same view, so Project.RefreshData redraws this form.
            Project = new ProjectData(view);
        }

        /// <summary>
        /// 项目的取定额类别（静态，各宿主共用）
        /// </summary>
        public static ProjectRationType projectRTy { get; } = new ProjectRationType();

        /// <summary>
        /// Set only by the constructor, so it is always the view's own edit list.
        /// </summary>
        public TreeEditList treeEditList { get; private set; }

        public DirectCCT directCCT { get; } = new DirectCCT();

        /// <summary>
        /// A new, empty table for each host; its catalog list starts empty.
        /// </summary>
        public GcCalculationTable CurrentGCCT { get; } = new GcCalculationTable();

        public TreeListColumn Gcl { get; private set; }

        public TreeListColumn Zjfs { get; private set; }

        public object designSheet { get; set; }

        public object 消息反馈 { get; set; }

        public bool isJbr { get; set; }

        public bool JbrisCalcing { get; set; }

        public Gataugroup gataugroup { get; set; }

        /// <summary>
        /// 年份表：zsyears 列
        /// </summary>
        public DataTable tbask { get; } = NewAskTable();

        /// <summary>
        /// A new SetForm for each host, with a TargetSetting whose Locationid starts at 0.
        /// </summary>
        public SetForm SetForm { get; } = new SetForm();

        public RationSource RationSource { get; } = new RationSource();

        public DataTable TjSource { get; } = new DataTable();

        public CostTableCopier Gcgz { get; } = new CostTableCopier();

        /// <summary>
        /// 设计 holds the total that CalcGclCost writes, and 计算前 receives it through GclCbfap.
        /// </summary>
        public CostTable 设计 { get; } = new CostTable();

        public CostTable 计算前 { get; } = new CostTable();

        public System.Windows.Forms.ToolStripButton btnEDark { get; } = new System.Windows.Forms.ToolStripButton();

        public WorkCost SetGcWorkCost { get; } = new WorkCost();

        public bool CalcedProjectOverview { get; set; }

        public decimal provinceCost { get; set; }

        public decimal provinceBalance { get; set; }

        public ProjectData Project { get; private set; }

        public BussinessType BussinessType { get; set; }

        /// <summary>
        /// InvestmentCostRatio starts at 0 until it is set.
        /// </summary>
        public InvestmentTable InvestmentGCCT { get; } = new InvestmentTable();

        public double 投资比例 { get; set; }

        /// <summary>
        /// 地区（TargetSetting.Locationid）
        /// </summary>
        public int Location { get; private set; }

        /// <summary>
        /// 最近显示的信息源
        /// </summary>
        public string ItemInfo { get; private set; }

        /// <summary>
        /// 视图所示的顶层项目：工作区活动类别的项目
        /// </summary>
        public List<XmItem> GetXmItemAndLc()
        {
            // The "as" cast turns a workspace of any other type into null, so the method returns
            // an empty list instead of throwing.
            DocumentWorkspace workspace = _view.Workspace as DocumentWorkspace;
            GcCatalog catalog = workspace == null ? null : workspace.ActiveCatalog;
            // Only the catalog's direct items are taken and null entries are skipped; the new list
            // can be changed without touching the catalog.
            return catalog == null ? new List<XmItem>() : catalog.XmItems.Where(item => item != null).ToList();
        }

        /// <summary>
        /// 清单树重新显示
        /// </summary>
        public void SeQDTreeList()
        {
            // Redraws the tree without reloading its data.
            treeEditList.TreeList.Refresh();
        }

        /// <summary>
        /// 费用由设计表入计算前表：计算前取设计的合计
        /// </summary>
        public void GclCbfap(CostTable design, CostTable before, double rate, bool append, bool round)
        {
            // Only the total carries over: 计算前.Dhzfy becomes exactly 设计.Dhzfy.
            before.Dhzfy = design.Dhzfy;
        }

        public void ShowItemInfo(string sourceName)
        {
            ItemInfo = sourceName;
        }

        /// <summary>
        /// 工程量费用：设计表的合计为各顶层项目金额之和
        /// </summary>
        public void CalcGclCost(string sourceName, SetForm setForm)
        {
            // Items with Gcl 12.5 and 7.5 give a total of 20; with no active catalog or no items
            // the total is 0.
            设计.Dhzfy = (decimal)GetXmItemAndLc().Sum(item => item.Gcl);
        }

        public void getLocation(int locationId)
        {
            // Kept as given; nothing here checks that the id is valid.
            Location = locationId;
        }

        public int getCostType()
        {
            // Always the first CostType member, so the result is 0.
            return (int)CostType.综合单价;
        }

        private static DataTable NewAskTable()
        {
            DataTable table = new DataTable("tbask");
            table.Columns.Add("zsyears", typeof(string));
            // The table holds a single row with the year current when the host was built, as a
            // string; it is not updated afterwards.
            table.Rows.Add(DateTime.Now.Year.ToString());
            return table;
        }
    }

    /// <summary> 计算表的目录选择 </summary>
    public class DirectCCT
    {
        public string SelectedItem { get; set; } = "";
    }

    /// <summary> 计算表：其类别、目录与信息源 </summary>
    public class GcCalculationTable
    {
        /// <summary> 工程成本明细的目录 </summary>
        public const string GCCBMingXi = "工程成本明细";

        public List<GcCatalog> GcCatalogList { get; } = new List<GcCatalog>();

        public string Directory { get; set; } = "";

        public string SourceName { get; set; } = "";
    }

    /// <summary> 年份组：年份与所选 </summary>
    public class Gataugroup
    {
        public int ZSyear { get; set; }

        public string SetSelectedItemZS { get; set; }

        public int TjRows { get; set; }
    }

    /// <summary> 设置：所选年份与目标地区 </summary>
    public class SetForm
    {
        public TargetSetting TargetSetting { get; } = new TargetSetting();

        public string GetSetZS(Gataugroup group)
        {
            // The year is written in its plain integer form; a null group throws.
            return group.ZSyear.ToString();
        }
    }

    public class TargetSetting
    {
        public int Locationid { get; set; }
    }

    /// <summary> 定额数据源：计算的查询 </summary>
    public class RationSource
    {
        public RationQuery 计算 { get; } = new RationQuery();

        public string CommandText { get; set; }
    }

    public class RationQuery
    {
        /// <summary>
        /// Created with the query, so SelectCommand and its empty CommandText are never null.
        /// </summary>
        public RationCommand SelectCommand { get; } = new RationCommand();
    }

    public class RationCommand
    {
        public string CommandText { get; set; } = "";
    }

    /// <summary> 费用表：合计 </summary>
    public class CostTable
    {
        public decimal Dhzfy { get; set; }
    }

    /// <summary> 费用表复制 </summary>
    public class CostTableCopier
    {
        public void SourceCopy(CostTable from, CostTable to)
        {
            // Only the total is copied; the target's previous Dhzfy is overwritten.
            to.Dhzfy = from.Dhzfy;
        }
    }

    /// <summary> 各费用类别的费用 </summary>
    public class WorkCost : Dictionary<CostType, double>
    {
        public void Set(CostType type, double value)
        {
            // The indexer adds a missing type or overwrites an existing one, so a repeated Set
            // does not throw the way Dictionary.Add would.
            this[type] = value;
        }
    }

    public enum CostType
    {
        /// <summary>
        /// The only member, with value 0, which is what getCostType returns and what Qdtb.GetName
        /// turns into text for 0.
        /// </summary>
        综合单价,
    }

    public enum BussinessType
    {
        Normal,
        Invest,
    }

    /// <summary> 投资计算表 </summary>
    public class InvestmentTable
    {
        public double InvestmentCostRatio { get; set; }
    }

    /// <summary> 项目的取定额类别 </summary>
    public class ProjectRationType
    {
        public string RationTyUpdate { get; set; } = "";
    }

    /// <summary> 视图所示的工程：重新显示 </summary>
    public class ProjectData
    {
        private readonly BillQuantityForm _view;

        public ProjectData(BillQuantityForm view)
        {
            _view = view;
        }

        public void RefreshData(object arg)
        {
            // Every call redraws the whole view.
            _view.RefreshData();
        }
    }

    /// <summary> 行的定额代码：其定额、模数与清单的取数对象 </summary>
    public class XmItemCode
    {
        public DataProcess.RationNavigationManager RationNavigationManager { get; set; }

        public DataProcess.RationNavigationManager CustomRationNavigationManager { get; set; }

        public DataProcess.ListingNavigationManager ListingNavigationManager { get; set; }
    }

    /// <summary> 视图各项目的可编辑状态与隐去的行 </summary>
    public class FbfxViewRepository
    {
        /// <summary>
        /// A set, so hiding the same item twice keeps a single entry.
        /// </summary>
        public HashSet<XmItem> hideRows { get; } = new HashSet<XmItem>();

        /// <summary>
        /// 项目的只读状态：目录行只读；合计定额费只在定额行可改。总有状态（true）
        /// </summary>
        public bool GetEditableState(XmItem xm, out bool readOnly, out bool hjdeReadOnly)
        {
            // Only catalog rows are read-only; all other item types can be edited.
            readOnly = xm.XmType == XmElementType.Catalog;
            // An item with at least one child gets a read-only total; a null or empty child list
            // leaves the total editable.
            hjdeReadOnly = xm.XmItems != null && xm.XmItems.Count > 0;
            // Always true, so callers always use the two out values.
            return true;
        }
    }

    /// <summary> 按名称的点选记录 </summary>
    public class ClickRecorder
    {
        public List<string> Clicks { get; } = new List<string>();

        public void AddClick(string name, bool show)
        {
            // Names are kept in call order, with repeats.
            Clicks.Add(name);
        }
    }

    /// <summary> 清单类别的名称 </summary>
    public static class Qdtb
    {
        public static string GetName(int costType)
        {
            // 35 gets a fixed name; any other value is cast to CostType, so 0 gives "综合单价" and an
            // undefined value such as 7 gives "7".
            return costType == 35 ? "清单项目" : ((CostType)costType).ToString();
        }
    }

    /// <summary> 费用步骤的显示 </summary>
    public static class StepCostShow
    {
        public static int Cleared { get; private set; }

        public static void ClearAll()
        {
            // Only counts the calls, so the count shows how many clears were asked for.
            Cleared++;
        }
    }

    /// <summary> 工程配置的取值 </summary>
    public static class XM_ProjectConfig
    {
        /// <summary> 数据中 key 的值作数；没有或不是数时为 defaultValue </summary>
        public static double ToDouble(Dictionary<string, object> source, string key, double defaultValue)
        {
            object value;
            double result;
            // The value is parsed from its ToString text, so a boxed 3.5 or the string "3.5" both
            // give 3.5, while a missing key, a null value or "abc" give defaultValue.
            if (source != null && source.TryGetValue(key, out value) && value != null && double.TryParse(value.ToString(), out result))
                return result;
            return defaultValue;
        }
    }

    /// <summary> 提示 </summary>
    public static class MessageHelper
    {
        public static void Warn(object owner, string text)
        {
            // An owner that is not a window becomes null, so the box is shown without a parent.
            DevExpress.XtraEditors.XtraMessageBox.Show(owner as System.Windows.Forms.IWin32Window, text, "提示");
        }
    }

    public static class FbfxBandTreeExtensions
    {
        /// <summary> 树的进度提示：显示 name </summary>
        public static void AddClick(this cxTreeList treeList, string name)
        {
            // The name shows as the tree's Text until RemoveLoading clears it.
            treeList.Text = name;
        }

        /// <summary> 取消树的进度提示 </summary>
        public static void RemoveLoading(this cxTreeList treeList)
        {
            treeList.Text = "";
        }

        /// <summary> 各节点移到 to 之下（from 为原处）；节点或去处为空时不动 </summary>
        public static void MoveTo(this TreeListNodes nodes, CatalogBase from, CatalogBase to)
        {
            // Nothing is moved when there are no nodes or no destination.
            if (nodes == null || to == null)
                return;
            // The nodes are added under "to" in their current order.
            to.Nodes.AddRange(nodes.Cast<TreeListNode>());
        }
    }
}
