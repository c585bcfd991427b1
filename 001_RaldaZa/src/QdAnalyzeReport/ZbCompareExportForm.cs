/*
 * Declares a WinForms dialog for exporting a cost-index comparison, together with two data
 * classes. ZbCompareFxExportOption carries the export settings: save path, file name, two output
 * flags and the chosen catalogs. ZbCompareExportItem describes one project row: a selection flag,
 * the catalog, file details and display attributes such as location, usage, area and total cost.
 * The form holds an option object exposed through a property, two item lists and designer fields
 * for buttons, a panel and a banded DevExpress tree list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList;
using Newtonsoft.Json;

namespace QdAnalyzeReport
{
    public class ZbCompareExportForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Typed as FileSystemInfo so it can hold both files and directories.
        /// </summary>
        private List<FileSystemInfo> files;
        private List<string> _gcList;

        /// <summary>
        /// Stays null until assigned through ZbFxExportOption, so readers must check for null.
        /// </summary>
        private ZbCompareFxExportOption _zbFxExportOption;

        public ZbCompareFxExportOption ZbFxExportOption
        {
            get => _zbFxExportOption;
            set => _zbFxExportOption = value;
        }

        /// <summary>
        /// Starts as an empty list so items can be added without a null check.
        /// </summary>
        public List<ZbCompareExportItem> _bdkProjectListModels = new List<ZbCompareExportItem>();
        /// <summary>
        /// Unlike the list above, this one has no initializer and stays null until assigned.
        /// </summary>
        public List<ZbCompareExportItem> _bdkProjectListModels2;

        /// <summary>
        /// Holds components owned by the form so that they can be disposed with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Public, so code outside the form can reach the tree list directly.
        /// </summary>
        public cxTreeList catalogMain;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        /// <summary>
        /// A repository check-box editor that can be assigned to tree list columns for editing
        /// boolean cells.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit richkXz;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGcszd;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJzyt;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGczj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJzmj;
        /// <summary>
        /// Bands group columns under shared header cells in the banded tree list.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand22;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand21;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand23;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand24;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand25;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand28;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand bandGcszd;
        private DevExpress.XtraTreeList.Columns.TreeListBand bandJzyt;
        private DevExpress.XtraTreeList.Columns.TreeListBand bandGczj;
        private DevExpress.XtraTreeList.Columns.TreeListBand bandJzmj;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;

        /// <summary>
        /// The item list parameter is optional and defaults to null, so a caller may pass only a
        /// catalog.
        /// </summary>
        public ZbCompareExportForm(GcCatalog Catalog, List<ZbCompareExportItem> _bdkProjectListModel = null)
        {
        }
    }

    public class ZbCompareFxExportOption
    {
        #region 属性

        public string SavePath { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// 是否输出工程文件
        /// </summary>
        public bool IsExportGCWJ { get; set; } = true;

        /// <summary>
        /// 是否输出指标表
        /// </summary>
        public bool IsExportZbExcel { get; set; }

        /// <summary>
        /// Null until assigned; an empty sequence and null are distinct states.
        /// </summary>
        public IEnumerable<string> ExportCatalogs { get; set; }

        #endregion
    }

    /// <summary>
    /// 指标造价对比导出
    /// </summary>
    public class ZbCompareExportItem
    {
        /// <summary>
        /// Defaults to false, so a new item starts unselected.
        /// </summary>
        public bool Xz { get; set; }

        public GcCatalog GcCatalog { get; set; }

        public string FilePath { get; set; }

        public string FileName { get; set; }

        public string Gcszd { get; set; }

        /// <summary>
        /// 使用用途
        /// </summary>
        public string Jzyt { get; set; }

        /// <summary>
        /// 建筑面积
        /// </summary>
        public string Jzmj { get; set; }

        /// <summary>
        /// 工程造价
        /// </summary>
        public double Gczj { get; set; }

        /// <summary>
        /// 造价日期
        /// </summary>
        public string Zxwjrq { get; set; }

        public string Zbfamb { get; set; }
    }
}
