using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>A command run by 材料指引窗口 as one history step.</summary>
    public delegate void ExcuteCommand();

    public static class ZyClHelper
    {
        /// <summary>The guide types of the categories: the categories themselves.</summary>
        public static List<string> GetGuideType(List<string> categories)
        {
            return categories == null ? new List<string>() : new List<string>(categories);
        }
    }

    /// <summary>
    /// 替换范筹 to 甲供材料: the match item's lines become client-supplied (ClTsbz 甲供).
    /// </summary>
    public static class New甲供材料Helper
    {
        /// <summary>True when a line changed.</summary>
        public static bool InitCurJgMatchItem(JgclMatchItem matchItem)
        {
            var lines = matchItem.Lines.Where(l => l.ClTsbz != "甲供").ToList();
            lines.ForEach(l => l.ClTsbz = "甲供");
            return lines.Count > 0;
        }
    }

    /// <summary>
    /// 替换范筹 to the category of the window: the match item's lines become main materials (主要材料) of it.
    /// </summary>
    public class New主要材料Helper
    {
        /// <summary>True when the item has lines (they are then main materials, client-supplied for 甲供材料).</summary>
        public bool InitCurJgMatchItem(JgclMatchItem matchItem, string selectedType)
        {
            if (matchItem.Lines.Count == 0)
            {
                return false;
            }
            foreach (HLItem line in matchItem.Lines)
            {
                line.LB = "主";
                if (selectedType == "甲供材料")
                {
                    line.ClTsbz = "甲供";
                }
            }
            return true;
        }
    }

    /// <summary>
    /// The recalculations 材料指引窗口 asks for: the project's calculation.
    /// </summary>
    public class ClCalcHelper
    {
        private readonly IDocumentWorkspace _workspace;

        public ClCalcHelper(IDocumentWorkspace workspace, 材料指引清单计算控件 calcControl, DataGridView mainMaterials)
        {
            _workspace = workspace;
        }

        public void BcDe(ClCalcTypeEnum type)
        {
            _workspace.Calcer.CalcProject(true);
        }

        /// <summary>Calculates the project again; true when it ran.</summary>
        public static bool DoReCalcFx(IDocumentWorkspace workspace, Dwgc dwgc, ClMemoType type, bool all)
        {
            if (dwgc == null)
            {
                return false;
            }
            workspace.Calcer.CalcProject(all);
            return true;
        }
    }

    /// <summary>
    /// 个人措施库: the user's own measure items. The program keeps no such library, so there is nothing to import.
    /// </summary>
    public static class OuterSupport
    {
        public static void ExcuteImportScMemo(IDocumentWorkspace workspace, Dwgc dwgc)
        {
        }
    }

    /// <summary>
    /// 范筹: the categories of a kind, shown to the user.
    /// </summary>
    public static class ExportWtHelper
    {
        public static void ShowExportFmbForm(string type)
        {
            MessageBox.Show("范筹：" + type, "材料指引", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>The cell looks of 材料指引窗口's tree.</summary>
    public static class DataGridViewCellStyleUtil
    {
        public static readonly DevExpress.Utils.AppearanceObject ReadOnlyCellStyle = new DevExpress.Utils.AppearanceObject { BackColor = System.Drawing.Color.WhiteSmoke };

        public static readonly DevExpress.Utils.AppearanceObject VarRowEditableCellStyle = new DevExpress.Utils.AppearanceObject { BackColor = System.Drawing.Color.White };
    }

    /// <summary>A grid whose look is kept under a setting name.</summary>
    public class DataGridViewPlus : DataGridView
    {
        public string ApprearanceSettingName { get; set; }
    }
}
