using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Modular;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    public enum CxLogType
    {
        MainInfo,
        MainError
    }

    /// <summary>A ration classification a catalog can be filed under.</summary>
    public class RationClassify
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The open project as the maintenance records it on new rows.</summary>
    public class NaviProject
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// The data the supplementary maintenance works on: the user supplementary ration library
    /// (<see cref="RationNavigationManager.RationEngine"/>'s CustomLibraryPath) and the system data.
    /// </summary>
    public class NaviDataService
    {
        private static UserRationEntities _userRationEntities;

        public static readonly NaviDataService Default = new NaviDataService();

        /// <summary>The user supplementary ration library; read again when another library is set or the file was written since.</summary>
        public static UserRationEntities UserRationEntities
        {
            get
            {
                string path = RationNavigationManager.RationEngine.CustomLibraryPath;
                if (_userRationEntities == null || _userRationEntities.Path != path || _userRationEntities.LastWrite != UserRationEntities.WriteTime(path))
                    _userRationEntities = new UserRationEntities(path);
                return _userRationEntities;
            }
        }

        /// <summary>The system data: the maintenance changes none of it, so it has nothing to write.</summary>
        public static SysDataEntities SysDataEntities { get; } = new SysDataEntities();

        /// <summary>The ration classifications (none ship with the program).</summary>
        public static List<RationClassify> RationClassify { get; } = new List<RationClassify>();

        public static NaviProject Project
        {
            get { return new NaviProject { Id = GlobalData.ProjectInfo.ProjectUID }; }
        }

        public void Log(CxLogType type, string text)
        {
            RaldaZa.QD2013.Main.Log.Info(type.ToString(), text);
        }
    }

    public class SysDataEntities
    {
        public int SaveChanges()
        {
            return 0;
        }
    }

    /// <summary>Data handed between the maintenance windows (copy and paste), by key, for the run of the program.</summary>
    public class DataExchangeHelper
    {
        public static readonly DataExchangeHelper Default = new DataExchangeHelper();
        private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

        public void SetData(string key, object value)
        {
            _data[key] = value;
        }

        public T GetData<T>(string key)
        {
            object value;
            return _data.TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }
    }

    public static class CommHelper
    {
        /// <summary>The value of the named property of item (null when it has none).</summary>
        public static object GetProValue(object item, string name)
        {
            PropertyInfo p = item == null || string.IsNullOrEmpty(name) ? null : item.GetType().GetProperty(name);
            return p == null ? null : p.GetValue(item, null);
        }

        /// <summary>Sets the named property of item, converting the value to its type.</summary>
        public static void SetProValue(object item, string name, object value)
        {
            PropertyInfo p = item == null || string.IsNullOrEmpty(name) ? null : item.GetType().GetProperty(name);
            if (p == null || !p.CanWrite)
                return;
            Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            object converted = value == null || (value is string && (string)value == "" && t != typeof(string)) ? null : Convert.ChangeType(value, t);
            p.SetValue(item, converted, null);
        }
    }

    /// <summary>
    /// Keeps the order of a catalog's rations (their Idx, the DecideNodeId) when rations are inserted, deleted, pasted
    /// over or moved.
    /// </summary>
    public static class DecideNodeFactory
    {
        private static IEnumerable<CustomRation> Siblings(CustomRation ration)
        {
            return NaviDataService.UserRationEntities.CustomRations.Where(p => p != ration && p.CatalogId == ration.CatalogId && p.ParentDecideNodeId == ration.ParentDecideNodeId);
        }

        /// <summary>A ration inserted at a row takes that row's place: that row and those after it move down one.</summary>
        public static void OnRationCreate(CustomRation ration)
        {
            int at = ration.Idx ?? 0;
            foreach (CustomRation p in Siblings(ration).Where(p => (p.Idx ?? 0) >= at))
                p.Idx = (p.Idx ?? 0) + 1;
            NaviDataService.UserRationEntities.SaveChanges();
        }

        /// <summary>The rations after a deleted one move up one.</summary>
        public static void OnRationDelete(CustomRation ration)
        {
            int at = ration.Idx ?? 0;
            foreach (CustomRation p in Siblings(ration).Where(p => (p.Idx ?? 0) > at))
                p.Idx = (p.Idx ?? 0) - 1;
        }

        /// <summary>A ration pasted over keeps its place; one without a place goes after the last of its catalog.</summary>
        public static void OnRationUpdate(CustomRation ration)
        {
            if (ration.Idx == null)
                ration.Idx = Siblings(ration).Select(p => p.Idx ?? 0).DefaultIfEmpty(0).Max() + 1;
        }

        public static void DoorderOnMoveUp(CustomRation ration, CustomRation up)
        {
            Swap(ration, up);
        }

        public static void DoorderOnMoveDown(CustomRation ration, CustomRation down)
        {
            Swap(ration, down);
        }

        private static void Swap(CustomRation a, CustomRation b)
        {
            int? idx = a.Idx;
            a.Idx = b.Idx;
            b.Idx = idx;
        }
    }

    public static class ReferenceHelper
    {
        /// <summary>Loads the named assemblies from the program's folder (those not there are skipped).</summary>
        public static void AddReference(List<string> names)
        {
            foreach (string name in names)
            {
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
                if (System.IO.File.Exists(path))
                    Assembly.LoadFrom(path);
            }
        }
    }

    /// <summary>Prints a supplementary ration: its code, name, unit and prices, then its contents.</summary>
    public static class JgPrintFactory
    {
        public static void PrintFile(CustomRation ration)
        {
            var lines = new List<string>
            {
                string.Format("{0}  {1}  {2}", ration.BH, ration.MC, ration.DW),
                string.Format("单价 {0}  人工费 {1}  材料费 {2}  机械费 {3}", ration.DJ, ration.RGF, ration.CLF, ration.JXF)
            };
            lines.AddRange(NaviDataService.UserRationEntities.CustomRationContents.Where(p => p.CustomRationId == ration.CustomRationId)
                .Select(p => string.Format("{0}  {1}  {2}  {3}", p.MatBH, p.ClMc, p.ClDw, p.HL)));
            using (var document = new PrintDocument())
            using (var preview = new PrintPreviewDialog { Document = document })
            {
                document.PrintPage += (sender, e) =>
                {
                    using (var font = new Font("宋体", 10))
                    {
                        float y = e.MarginBounds.Top;
                        foreach (string line in lines)
                        {
                            e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                            y += font.GetHeight(e.Graphics) + 4;
                        }
                    }
                };
                preview.ShowDialog();
            }
        }
    }

    /// <summary>A bill's cost-material structure: its default materials by project number (GclNo) and id (CxId).</summary>
    public class PhysicalCsts
    {
        public List<QdSourceCosMatCst> QdSourceCosMatCsts { get; } = new List<QdSourceCosMatCst>();
    }

    public class QdSourceCosMatCst
    {
        public string GclNo { get; set; }
        public int CxId { get; set; }
    }

    public static class DataBaseStructSearchHelper
    {
        /// <summary>The structure of the bill model in use (none is loaded: null).</summary>
        public static object CurQdModelStructs { get; set; }
    }

    /// <summary>What the lock licenses.</summary>
    public class LicenseKernel
    {
        public static readonly LicenseKernel Default = new LicenseKernel();

        /// <summary>Whether the lock licenses the default material of the project number gclNo.</summary>
        public bool CanUseDefaultMat(string gclNo)
        {
            return RaldaZa.QD2013.Lock.JjLock.CheckId(gclNo);
        }
    }

    public class SettingManger
    {
        public static readonly SettingManger Default = new SettingManger();

        public RaldaZaConfig RaldaZaConfig { get; } = new RaldaZaConfig();
    }

    public class RaldaZaConfig
    {
        /// <summary>The user working (the system's user name).</summary>
        public string UserName { get { return Environment.UserName; } }
    }

    public static class TreeViewMaintenanceExtensions
    {
        private static readonly ConditionalWeakTable<TreeView, List<string>> Expanded = new ConditionalWeakTable<TreeView, List<string>>();

        /// <summary>Asks the user to confirm the operation on the selected node (false without one).</summary>
        public static bool ConfirmOperate(this TreeView tree, bool delete)
        {
            if (tree.SelectedNode == null)
                return false;
            string text = string.Format(delete ? "确定要删除[{0}]吗?" : "确定要修改[{0}]吗?", tree.SelectedNode.Text);
            return MessageBox.Show(tree.FindForm(), text, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>Remembers which nodes are expanded (by path).</summary>
        public static void KeepExpandedState(this TreeView tree)
        {
            var paths = new List<string>();
            Collect(tree.Nodes, paths);
            Expanded.Remove(tree);
            Expanded.Add(tree, paths);
        }

        /// <summary>Expands again the nodes expanded when KeepExpandedState ran.</summary>
        public static void RestoreExpandState(this TreeView tree)
        {
            List<string> paths;
            if (!Expanded.TryGetValue(tree, out paths))
                return;
            Restore(tree.Nodes, paths);
        }

        private static void Collect(TreeNodeCollection nodes, List<string> paths)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.IsExpanded)
                    paths.Add(node.FullPath);
                Collect(node.Nodes, paths);
            }
        }

        private static void Restore(TreeNodeCollection nodes, List<string> paths)
        {
            foreach (TreeNode node in nodes)
            {
                if (paths.Contains(node.FullPath))
                    node.Expand();
                Restore(node.Nodes, paths);
            }
        }
    }
}

namespace RaldaZa.Utils
{
    public static class ExceptionLogger
    {
        public static void Write(string text)
        {
            RaldaZa.QD2013.Main.Log.Info("异常", text);
        }
    }
}
