/*
 * Imports a reviewed main-material list from an Excel sheet into the active unit project and
 * writes the chosen rows back as stored material records. The constructor loads column definitions
 * from a text config into the grid and fills a tree with the document's catalogs. The grid's field
 * names then decide which cells each imported row reads. Import keeps rows that have a name and
 * links each one to a stored record and a summary row by code, name, spec and unit. Confirm saves
 * the selected rows under the active catalog, refreshes the summary rows of all shown rows and
 * records one undo step.
 */
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Columns;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 评审的主要材料导入窗体
    /// </summary>
    public partial class 评审的主要材料导入窗体 : BaseDocumentExpansionView
    {
        private string _configFile;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private RaldaZa.UIControl.cxTreeList treeListKZJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private System.Windows.Forms.Button btnImportExcel;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private System.Windows.Forms.TreeView tvCatalog;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnConfirm;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;

        public 评审的主要材料导入窗体(IDocumentWorkspace workspace)
        {
            this.workspace = workspace;
            // InitializeComponent has to run first, because the config step clears and refills the
            // grid's columns and CreateCatalog fills the tree, and both controls are created
            // there.
            this.InitializeComponent();
            this.InitConfigData();
            this.CreateCatalog();

            
        }

        /// <summary>
        /// Set once in the constructor; catalogs, the document, the application status bar and the
        /// stores are all reached through it.
        /// </summary>
        private IDocumentWorkspace workspace { get; set; }
        
        private void InitConfigData()
        {
            // The name is fixed, so every document gets the same column layout; only the folder
            // depends on where the program runs.
            string parameter = "评审的主要材料导入.txt";
            if (parameter != null)
            {
                // The config file lies in the program's SystemData folder.
                this.ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", parameter);

                // When Initlize returns false the designer's ten columns stay, and their field
                // names (Index, BH, MC, GG, DW, SL, KZJDJ, DJ, HJ, LY) then decide what is read
                // from the sheet.
                if (BandHelp.Initlize(this.ConfigFile))
                {
                    this.InitializeBands(BandHelp.TreeListBands);
                }
            }
        }

        /// <summary>
        /// One column per config line (caption, field, width) in place of the designer columns.
        /// </summary>
        private void InitializeBands(List<string[]> bands)
        {
            // Clearing both collections keeps no designer column beside the config's columns.
            this.treeListKZJ.Bands.Clear();
            this.treeListKZJ.Columns.Clear();
            // Lines with fewer than two parts are skipped. Example: {"数量", "SL", "80"} gives a
            // column captioned 数量, bound to SL and 80 wide; with no third part, or one that is not
            // a number, the default width stays.
            foreach (string[] band in bands.Where(x => x.Length >= 2))
            {
                TreeListColumn column = this.treeListKZJ.Columns.Add();
                column.Caption = band[0].Trim();
                column.FieldName = band[1].Trim();
                int width;
                if (band.Length > 2 && int.TryParse(band[2], out width))
                    column.Width = width;
                column.Visible = true;
            }
        }

        /// <summary>
        /// 获取当前活动的单位工程清单文件
        /// </summary>
        private GcCatalog ActiveCatalog
        {
            get
            {
                return this.workspace.ActiveCatalog;
            }
        }

        private PsZyClBandHelp BandHelp
        {
            // One shared instance, so setting ConfigFile here changes it for every user of
            // PsZyClBandHelp; its HJ field name is also read during import.
            get { return PsZyClBandHelp.Instance; }
        }

        private string ConfigFile
        {
            get { return BandHelp.ConfigFile; }
            set { BandHelp.ConfigFile = value; }
        }
        #region  获取清单数树形目录

        /// <summary>
        /// 根据清单文件相应的监测导航进行选中当前 清单对应的信息
        /// </summary>
        private void CreateCatalog()
        {
            // Only a top-level catalog can be selected by this code; a nested active catalog is
            // not selected here.
            tvCatalog.Nodes.Clear();
            foreach (GcCatalog catalog in this.workspace.Document.Catalogs)
            {
                TreeNode treeNode = new TreeNode(catalog.DisplayString);
                // The Tag keeps the catalog so the import step can read each node's catalog and
                // its NodeKey.
                treeNode.Tag = catalog;
                this.tvCatalog.Nodes.Add(treeNode);
                if (this.ActiveCatalog == catalog)
                {
                    this.tvCatalog.SelectedNode = treeNode;
                }

                ChildCatalogs(treeNode, catalog);
            }
        }

        /// <summary>
        /// 将清单文件进行迭代
        /// </summary>
        private void ChildCatalogs(TreeNode node, GcCatalog catalog)
        {
            foreach (GcCatalog item in catalog.Catalogs)
            {
                string text = item.DisplayString;
                TreeNode childNode = new TreeNode(text);

                childNode.Tag = item;


                node.Nodes.Add(childNode);

                // Recurses to any depth, so the tree mirrors the whole catalog hierarchy.
                ChildCatalogs(childNode, item);
            }
        }

        #endregion


        #region  根据Excel导入需要的主要材料数据，导入时需要有通价调整需要相关的数据

        private void btnImportExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Both .xls and .xlsx are offered; nothing happens when the dialog is cancelled.
            openFileDialog.Filter = "EXCEL工作表(*.xls)|*.xls|EXCEL工作表(*.xlsx)|*.xlsx";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                GcCatalog catalog = ActiveCatalog;
                // The check is on the workspace's active catalog, not on the node picked in the
                // tree, and confirm stores rows under that same catalog.
                if (catalog is Dwgc == false)
                {
                    MessageBox.Show("主材表导入时，源数据必须从[单位工程窗口]中导入，请确认后重新操作");
                    return;
                }



                //从Excel中读数据到内存data table 中
                // Only the first sheet is read; its first row holds the column captions.
                DataSet dataSet = RaldaZa.QD2013.Utils.Excel.ExcelHelper.ReadExcelHeavy(openFileDialog.FileName);
                // Select() with no filter returns every row; a null result or a workbook with no
                // table yields an empty array.
                DataRow[] drs = dataSet == null || dataSet.Tables.Count == 0 ? new DataRow[0] : dataSet.Tables[0].Select();

                if (drs.Length <= 0)
                {
                    // Only the tree selection moves; the grid keeps whatever rows it showed
                    // before.
                    tvCatalog.SelectedNode = tvCatalog.Nodes[0];
                    return;
                }
                // Each row reads its cells through the grid's current columns, so the config has
                // to be applied before this; rows whose name (MC) is empty, such as blank lines,
                // are dropped.
                List<PsZyClItem> psZyClItems = drs.Select(x => new PsZyClItem(x, this.treeListKZJ)).Where(x => !string.IsNullOrEmpty(x.MC)).ToList();

                //将源数据与清单ID关联起来 便于实现
                
                
                TreeNode treeNoes = tvCatalog.Nodes[0];
                
                // Walks only the collection it is given, here the top-level nodes, and uses child
                // nodes only as upper bounds. It adds each matching row's value in the BandHelp.HJ
                // field onto the catalog's NodeKey, so it changes the catalog itself.
                Action<TreeNodeCollection> action = (x) =>
                {
                    foreach (TreeNode node in x)
                    {
                        GcCatalog gcCatalog = node.Tag as GcCatalog;
                        List<PsZyClItem> recordes = psZyClItems.Where(y => y.RowData.NodeKey.CompareTo(gcCatalog.NodeKey) >= 0).ToList();
                        foreach (PsZyClItem record in recordes)
                        {
                            gcCatalog.NodeKey = gcCatalog.NodeKey + record.RowData.GetDouble(BandHelp.HJ, 0);
                        }
                        foreach (TreeNode tn in node.Nodes)
                        {
                            PsZyClItem[] pszycls = psZyClItems.Where(y => y.RowData.NodeKey < tn.Tag.As<GcCatalog>().NodeKey && y.RowData.NodeKey >= gcCatalog.NodeKey).ToArray();
                            foreach(PsZyClItem record in pszycls)
                            {
                                gcCatalog.NodeKey = gcCatalog.NodeKey + record.RowData.GetDouble(BandHelp.HJ, 0);
                            }
                        }
                    }
                };
                // The first top-level catalog starts at 0.01. Freshly read rows have
                // RowData.NodeKey 0, so the test 0 >= 0.01 fails for all of them and that key
                // stays 0.01. ActiveCatalog.NodeKey is the base that confirm adds 1, 2, 3 … to.
                treeNoes.Tag.As<GcCatalog>().NodeKey = 0.01;
                action(tvCatalog.Nodes);

                // Matching has to come before binding, because confirm relies on every shown row
                // having a ClHzItem, which MatchList always sets, either found or new.
                this.MatchList(this.DocumentService.Items, psZyClItems, this.SummaryItems());
                this.treeListKZJ.DataSource = psZyClItems;
            }
        }
        #region  将excel中的数据与系统中已有的数据进行匹配

        /// <summary>
        /// 将EXCEL中导入的数据与施工级主材表中的数据进行匹配，得出不同情况的数据表
        /// 如果是在相同的清单下进行匹配，名称相同，规格相同，单位相同的数据在导入时采用当前清单下施工级主材表
        /// 里面的取值，控制价单价，消耗量，及费用因数，（具体因数从图例上进行询问相关的数据）
        /// 单价继承：进行导入时，如果当前施工级主材表的清单，名称，规格，单位都与数据库中相同，或者上个清单文件中
        /// 的施工级主材表中数据存放相同的情况下，采用原有系统中的数据进行单价继承，
        /// 单价修改：如果本工程中进行修改，或者采用建议单价，或者单价修改等情况并没有施工级主材表中数据类型
        /// 判断，也没有材料信息价对比判断
        /// </summary>
        private void MatchList(List<DwZyClSbItem> dwZyClSbItems,
            List<PsZyClItem> psZyClItems, List<ClHzItem> clHzItems)
        {
            // Rows are handled in sheet order. When several stored records share code, name, spec
            // and unit, the ForEach leaves the last one on the row.
            foreach (var psZyClItem in psZyClItems)
            {
                //将excel中的数据与数据库的主材库数据匹配
                dwZyClSbItems.Where(x => x.BH.Equals(psZyClItem.BH) && x.MC.Equals(psZyClItem.MC)
                && x.GG.Equals(psZyClItem.GG) && x.DW.Equals(psZyClItem.DW)).ToList()
                    .ForEach(y => psZyClItem.DwZyClSbItem = y);
                // Rows with no summary row of the project get a new one on confirm.
                psZyClItem.ClHzItem = clHzItems.FirstOrDefault(x =>
                        x.BH == psZyClItem.BH && x.MC == psZyClItem.MC && x.GG == psZyClItem.GG && x.DW == psZyClItem.DW)
                    ?? new ClHzItem { BH = psZyClItem.BH, MC = psZyClItem.MC, GG = psZyClItem.GG, DW = psZyClItem.DW, LB = "主" };
                

                // Repeats the summary lookup: it is null exactly when the row just got a new
                // ClHzItem, and only rows with an existing summary row go on to the fallback
                // matches.
                ClHzItem clHzItem = clHzItems.FirstOrDefault(x =>
                        x.BH == psZyClItem.BH && x.MC == psZyClItem.MC && x.GG == psZyClItem.GG
                        && x.DW == psZyClItem.DW);
                

                if (clHzItem != null)
                {
                    // Fallback for rows whose own keys found no stored record.
                    if(psZyClItem.DwZyClSbItem == null)
                    {
                        //后面用4个序列：分别与此清单级下进行匹配，
                        //第一个序列进行匹配，如果有名称相同，规格相同，单位相同的，则直接采用此序列中的信息
                        var Ps = psZyClItems.Where(x => x.DwZyClSbItem != null);
                        // Ps is lazy, so it is evaluated here and again below and sees every row
                        // that holds a stored record at that moment. This takes the first summary
                        // row, in clHzItems order, whose four keys equal those of any such row,
                        // which need not be this row's own keys.
                        ClHzItem psclhzItem = clHzItems.FirstOrDefault(y => Ps
                        .Any(x => x.BH == y.BH && x.MC == y.MC
                        && x.GG == y.GG && x.DW == y.DW));
                        if(psclhzItem != null)
                        {
                            // Only a summary row of the active catalog is used. The matched row's
                            // stored record object is then put on this row as the same shared
                            // reference, its Id is set to 0 and its catalog to the active one, and
                            // the second fallback is skipped.
                            if(psclhzItem.GcCatalog == ActiveCatalog)
                            {
                                psZyClItem.DwZyClSbItem = Ps.FirstOrDefault(x => x.BH.Equals(psclhzItem.BH) && x.MC.Equals(psclhzItem.MC) && x.GG.Equals(psclhzItem.GG) && x.DW.Equals(psclhzItem.DW)).DwZyClSbItem;
                                psZyClItem.DwZyClSbItem.Id = 0;
                                psZyClItem.DwZyClSbItem.GcCatalog = ActiveCatalog;
                                                             
                                continue;
                            }
                        }
                        //进行匹配此单位一下是否存在名称相同，规格相同，单位相同的数据，如果存在，则将里面的数据值与Excel中的统一进行应用（除表头除外）

                        DwZyClSbItem dwZyClSbItem = dwZyClSbItems.Select(x => x as DwZyClSbItem).FirstOrDefault(x => x != null &&
                        x.BH.CompareTo(psZyClItem.BH) == 0 && x.MC.CompareTo(psZyClItem.MC) == 0 && x.GG.CompareTo(psZyClItem.GG) == 0 && x.DW.CompareTo(psZyClItem.DW) == 0);
                        // Second fallback: the first stored record whose four keys compare equal
                        // by string.CompareTo, which uses the current culture; the row keeps no
                        // record when none is found.
                        if (dwZyClSbItem != null)
                        {
                            psZyClItem.DwZyClSbItem = dwZyClSbItem;
                        }
                    }
                }
            }
        }
        #endregion


        #endregion


        private void tvCatalog_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        #region  将系统中的和excel中的匹配数据进行应用，在哪种情况下应用哪种数据，具体情况见图例
        /// <summary>
        /// Writes the selected grid rows as stored records of the active catalog, then refreshes
        /// the summary rows of all shown rows; the application's status text follows each step.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.workspace.App.SetAppStatus("正在保存.....");

            // This requires the tree list's Tag to hold the grid view. Otherwise the next line
            // throws.
            // Only the selected rows are written. The full list is used for the summary refresh
            // below.
            List<PsZyClItem> ps = (this.treeListKZJ.DataSource as List<PsZyClItem>) ?? new List<PsZyClItem>();
            // Only the nodes the user selected are saved; a node whose data item is not a
            // PsZyClItem is ignored.
            List<PsZyClItem> psZyClItems = this.treeListKZJ.Selection.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()
                .Select(x => this.treeListKZJ.GetDataItem(x) as PsZyClItem).Where(x => x != null).ToList();
            List<IMemento> mementos = new List<IMemento>();
            // Mementos are taken before any change so the undo step holds the old values. Distinct
            // gives one memento per summary row even when several rows share it, and the set
            // covers all shown rows, not just the selected ones.
            foreach (ClHzItem clHzItem in ps.Select(x => x.ClHzItem).Where(x => x != null).Distinct())
            {
                var memento = new ElementPropSetMemento(this.workspace.Document, MementoKind.DataChange);
                memento.Store(clHzItem);
                mementos.Add(memento);
            }

            // Running offset for NodeKeys. With ActiveCatalog.NodeKey 0.01 the saved records get
            // 1.01, 2.01, 3.01 … in selection order, and each row's RowData.NodeKey follows its
            // record.
            double hxjg = 1;
            foreach (PsZyClItem item in psZyClItems)
            {
                // IsMatch starts false, so this branch runs only for rows where it was set to
                // true.
                if (item.IsMatch)
                {
                    //不采用系统中数据，删除系统数据,采用Excel
                    if (item.DwZyClSbItem != null)
                    {
                        // The old record is removed before the row's reference is replaced by the
                        // sheet item, because after that it can no longer be reached from the row.
                        this.DocumentService.Delete(item.DwZyClSbItem);
                    }

                    item.DwZyClSbItem = item.ExcelItem;//使用excel中的数据
                    #region 计算采用Excel中的数据
                    // Example: SL 10 and KZJDJ 3.456 give HJ 34.56. With summary KZJHJ 100 and
                    // KZJDJ 4, the summary's DWKZJHJ becomes 25.
                    item.HJ = Math.Round(item.SL * item.KZJDJ, 2);
                    item.ClHzItem.KZJDJ = item.DwZyClSbItem.KZJDJ;
                    item.ClHzItem.DWKZJHJ = Math.Round(item.ClHzItem.KZJHJ / item.KZJDJ, 3);
                    #endregion

                    item.DwZyClSbItem.GcCatalog = ActiveCatalog;
                    item.DwZyClSbItem.NodeKey = ActiveCatalog.NodeKey + hxjg++;
                    item.RowData.NodeKey = item.DwZyClSbItem.NodeKey;
                    this.DocumentService.Save(item.DwZyClSbItem);


                }
                else
                {
                    #region   采用原有的,用系统的数据
                    // Row linked to a stored record: the record is updated in place when it
                    // belongs to the active catalog; otherwise a new record is built for the
                    // active catalog.
                    if (item.DwZyClSbItem != null)
                    {
                        if (item.DwZyClSbItem.GcCatalog == ActiveCatalog)
                        {
                            //继续采用原有的
                            item.DwZyClSbItem.SL = item.SL;
                            item.DwZyClSbItem.KZJDJ = item.KZJDJ;
                            item.DwZyClSbItem.DJ = item.DJ;
                            item.DwZyClSbItem.HJ = item.HJ;


                            item.DwZyClSbItem.BHSKZJDJ = item.KZJDJ;
                            // BHSDJ falls back to DJ when the sheet has no such cell. Example:
                            // KZJHJ 500 over BHSDJ 4 gives 125.
                            item.DwZyClSbItem.BHSKZJFYZCJE = Math.Round(item.KZJHJ / item.BHSDJ , 2);
                            item.DwZyClSbItem.USERPRICE = item.DJ;
                            item.DwZyClSbItem.USERPRICE_HJ = item.HJ;

                            // The fee factors are reset to fixed values of 100 or 0 whatever they
                            // held before, while the user price and its total follow the row's DJ
                            // and HJ.
                            item.DwZyClSbItem.BQCLF = 100;
                            item.DwZyClSbItem.BQY = 0;
                            item.DwZyClSbItem.BQGLF = 100;
                            item.DwZyClSbItem.BQQTF = 100;
                            item.DwZyClSbItem.BQLR = 100;
                            item.DwZyClSbItem.BQJCF = 100;
                            item.DwZyClSbItem.BQGGFY = 0;
                            item.DwZyClSbItem.SGGF = 0;
                            item.DwZyClSbItem.ZCF = 0;

                            item.DwZyClSbItem.CLF = 100;
                            item.DwZyClSbItem.持平 = 100;
                            item.DwZyClSbItem.GLF = 100;
                            item.DwZyClSbItem.QTF = 100;
                            item.DwZyClSbItem.LR = 100;
                            item.DwZyClSbItem.JXSYF = 100;
                            item.DwZyClSbItem.GGFY = 0;
                            item.DwZyClSbItem.USERPRICE_LAST_CLF = 100;
                            item.DwZyClSbItem.USERPRICE_LAST_JXSY = 100;
                            item.DwZyClSbItem.USERPRICE_LAST_SGGF = 0;
                            item.DwZyClSbItem.USERPRICE_LAST_ZCF = 0;
                            item.DwZyClSbItem.USERPRICE_LAST_GGFY = 0;
                            item.DwZyClSbItem.USERPRICE_LAST_GLF = 100;
                            item.DwZyClSbItem.USERPRICE_LAST_LR = 100;
                            item.DwZyClSbItem.USERPRICE_LAST_QTF = 100;
                            item.DwZyClSbItem.CLSJ = 0;
                            item.DwZyClSbItem.USERPRICE_LAST_CLSJ = 0;
                            item.DwZyClSbItem.NodeKey = ActiveCatalog.NodeKey + hxjg++;
                            item.RowData.NodeKey = item.DwZyClSbItem.NodeKey;
                            // Save adds the record to the document's store only when it is not
                            // already there, so an edited record is never listed twice.
                            this.DocumentService.Save(item.DwZyClSbItem);
                        }
                        else
                        {
                            //新建
                            #region  自动生成
                            DwZyClSbItem dwZyClSbItem = new DwZyClSbItem();
                            // Record kept in another catalog: a new record for the active catalog
                            // copies the row's keys, prices and quantity and gets the same fixed
                            // factors. CLLY and CLDJ come from the sheet item when there is one.
                            dwZyClSbItem.GcCatalog = ActiveCatalog;
                            dwZyClSbItem.BH = item.BH;
                            dwZyClSbItem.MC = item.MC;
                            dwZyClSbItem.GG = item.GG;
                            dwZyClSbItem.DW = item.DW;
                            dwZyClSbItem.BHSKZJDJ = dwZyClSbItem.KZJDJ = item.KZJDJ;
                            dwZyClSbItem.BHSKZJFYZCJE = item.KZJHJ / item.BHSDJ;
                            dwZyClSbItem.SL = item.SL;

                            dwZyClSbItem.BQCLF = 100; dwZyClSbItem.BQY = 0; dwZyClSbItem.BQGLF = 100; dwZyClSbItem.BQQTF = 100; dwZyClSbItem.BQLR = 100;
                            dwZyClSbItem.BQJCF = 100; dwZyClSbItem.BQGGFY = 0; dwZyClSbItem.SGGF = 0; dwZyClSbItem.ZCF = 0;
                            if (item.ExcelItem != null)
                            {
                                dwZyClSbItem.CLLY = item.ExcelItem.CLLY;
                                dwZyClSbItem.CLDJ = item.ExcelItem.CLDJ;
                            }
                            else
                            {
                                dwZyClSbItem.CLLY = "";
                                dwZyClSbItem.CLDJ = 0;
                            }
                            dwZyClSbItem.YS = "否";
                            dwZyClSbItem.USERPRICE = item.DJ;
                            dwZyClSbItem.USERPRICE_HJ = item.HJ;
                            dwZyClSbItem.USERPRICE_LAST_JXSY = 100;
                            dwZyClSbItem.USERPRICE_LAST_SGGF = 0;
                            dwZyClSbItem.USERPRICE_LAST_ZCF = 0;
                            dwZyClSbItem.USERPRICE_LAST_GGFY = 0;
                            dwZyClSbItem.USERPRICE_LAST_GLF = 100;
                            dwZyClSbItem.USERPRICE_LAST_LR = 100;
                            dwZyClSbItem.USERPRICE_LAST_QTF = 100;
                            dwZyClSbItem.CLSJ = 0;
                            dwZyClSbItem.USERPRICE_LAST_CLSJ = 0;

                            dwZyClSbItem.CLF = 100; dwZyClSbItem.持平 = 100; dwZyClSbItem.GLF = 100; dwZyClSbItem.QTF = 100; dwZyClSbItem.LR = 100;
                            dwZyClSbItem.JXSYF = 100; dwZyClSbItem.GGFY = 0;
                            dwZyClSbItem.USERPRICE_LAST_CLF = 100;

                            // The new record becomes the row's record, while the item written to
                            // the store below is the row's sheet item.
                            item.DwZyClSbItem = dwZyClSbItem;
                            #endregion
                            //新版2017时，新建的不用记忆单价
                            
                            item.ClHzItem.KZJDJ = item.ExcelItem.KZJDJ;
                            // The summary's unit control total is its KZJHJ over the row's KZJDJ,
                            // rounded to three places. Example: 100 over 3 gives 33.333.
                            item.ClHzItem.DWKZJHJ = Math.Round(item.ClHzItem.KZJHJ / item.KZJDJ, 3);

                            item.ExcelItem.GcCatalog = ActiveCatalog;
                            item.ExcelItem.NodeKey = ActiveCatalog.NodeKey + hxjg++;
                            item.RowData.NodeKey = item.ExcelItem.NodeKey;
                            this.DocumentService.Save(item.ExcelItem);
                        }
                    }
                    else//不存在
                    {
                        #region 采用新的Excel的数据
                        // No stored record was found during import, so the sheet item itself
                        // becomes the stored record.
                        item.DwZyClSbItem = item.ExcelItem;
                        #region 计算采用Excel中的数据

                        item.HJ = Math.Round(item.SL * item.KZJDJ, 2);
                        item.ClHzItem.KZJDJ = item.ExcelItem.KZJDJ;
                        item.ClHzItem.DWKZJHJ = Math.Round(item.ClHzItem.KZJHJ / item.KZJDJ, 3);
                        // The sheet item's user total is brought in line with the recomputed HJ,
                        // since USERPRICE_HJ was first taken from the sheet.
                        item.ExcelItem.USERPRICE_HJ = item.HJ;
                        #endregion
                        item.DwZyClSbItem.GcCatalog = ActiveCatalog;
                        item.DwZyClSbItem.NodeKey = ActiveCatalog.NodeKey + hxjg++;
                        item.RowData.NodeKey = item.DwZyClSbItem.NodeKey;
                        this.DocumentService.Save(item.DwZyClSbItem);
                        #endregion

                    }
                    #endregion
                }
            }
            #region 实现动态更新数据

            // The summary refresh runs over all shown rows, not just the selected ones, so rows
            // linked to a record during import are also marked as main materials.
            this.workspace.App.SetAppStatus("正在更新汇总主材表.....");
            foreach (var psZyClItem in ps)
            {
                if (psZyClItem.DwZyClSbItem != null)
                {
                    // Quantity and control price flow from the record into the summary row.
                    psZyClItem.ClHzItem.GGSLHJ = psZyClItem.DwZyClSbItem.SL;
                    psZyClItem.ClHzItem.KZJDJ = psZyClItem.DwZyClSbItem.KZJDJ;

                    psZyClItem.ClHzItem.IsZycl = true;
                }
            }
            this.workspace.App.SetAppStatus("正在更新施工级主材表.....");
            // The stored records of the active catalog keep the summary rows' totals.
            foreach (var psZyClItem in ps.Where(x => x.DwZyClSbItem != null && x.DwZyClSbItem.GcCatalog == ActiveCatalog))
            {
                // The record's KZJHJ comes back from the summary row. Where the record is the
                // sheet item itself, assigning its own NodeKey changes nothing.
                psZyClItem.DwZyClSbItem.KZJHJ = psZyClItem.ClHzItem.KZJHJ;
                psZyClItem.DwZyClSbItem.NodeKey = psZyClItem.ExcelItem.NodeKey;
            }
            // Rows new to the project's main material summary are added to it.
            List<ClHzItem> summary = this.SummaryItems();
            // Contains uses the list's equality, so a summary row found during import is not added
            // again, while rows created in MatchList are appended. When no cached list exists,
            // SummaryItems returns a fresh list on each call and these additions are not kept.
            foreach (var psZyClItem in ps.Where(x => x.DwZyClSbItem != null && !summary.Contains(x.ClHzItem)))
            {
                summary.Add(psZyClItem.ClHzItem);
            }
            // The changed summary rows are one undo step in the document's history.
            DocumentWorkspace documentWorkspace = this.workspace as DocumentWorkspace;
            // No undo step is recorded when the workspace is not a DocumentWorkspace or when no
            // shown row had a summary row.
            if (documentWorkspace != null && mementos.Count > 0)
            {
                documentWorkspace.RecordMementos("评审的主要材料导入", mementos);
            }
            this.workspace.App.SetAppStatus("保存完成");
            #endregion
        }

        #region 动态更新清单
        /// <summary>
        /// Recalculates the given item when the workspace also implements ICalcer; it does nothing
        /// otherwise, or when the item is null.
        /// </summary>
        public static void AfterApplyDeAction(IDocumentWorkspace workspace, XmItem xmItem, InvokeDataActionKind kind = InvokeDataActionKind.Add, bool isOnlyApplyLastestClxxj = false)
        {
            // The item's values are worked out again.
            ICalcer calcer = workspace as ICalcer;
            if (calcer != null && xmItem != null)
            {
                calcer.CalcElement(xmItem, true);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// The project's main material summary (材料汇总's 主要材料 rows) kept for the document.
        /// </summary>
        private List<ClHzItem> SummaryItems()
        {
            DocumentWorkspace documentWorkspace = this.workspace as DocumentWorkspace;
            // Without a DocumentWorkspace, or when the cache holds no list under CACHE_ZYCLHZLIST,
            // an empty list is returned, so callers never get null.
            List<ClHzItem> items = documentWorkspace == null ? null
                : documentWorkspace.CurrentDocumentWorkStation.DocumentCache.GetObject<List<ClHzItem>>(RaldaZa.QD2013.QDBusiness.Define.CACHE_ZYCLHZLIST);
            return items ?? new List<ClHzItem>();
        }

        /// <summary>
        /// The stored main material records of the document, kept beside its summary.
        /// </summary>
        private PsZyClStore DocumentService
        {
            get
            {
                // The store lives in the document cache under the PsZyClStore type's full name, so
                // every form on the same document shares it; it is created on first use.
                DocumentWorkspace documentWorkspace = this.workspace as DocumentWorkspace;
                if (documentWorkspace == null)
                    return this.store ?? (this.store = new PsZyClStore());
                DocumentCache cache = documentWorkspace.CurrentDocumentWorkStation.DocumentCache;
                PsZyClStore kept = cache.GetObject<PsZyClStore>(typeof(PsZyClStore).FullName);
                if (kept == null)
                    cache.SetObject(typeof(PsZyClStore).FullName, kept = new PsZyClStore());
                return kept;
            }
        }

        private PsZyClStore store;

        /// <summary>
        /// In-memory list of stored material records: Save ignores an item already present and
        /// Delete does nothing for one that is absent.
        /// </summary>
        private class PsZyClStore
        {
            public List<DwZyClSbItem> Items { get; } = new List<DwZyClSbItem>();

            public void Save(DwZyClSbItem item)
            {
                if (!this.Items.Contains(item))
                    this.Items.Add(item);
            }

            public void Delete(DwZyClSbItem item)
            {
                this.Items.Remove(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three docked areas: the catalog tree on the left (220 wide), a button bar on
        /// top and the grid filling the rest. WinForms docks the last added control first, so
        /// panel2 takes the left edge, panel3 then spans the top of what remains, and panel1 fills
        /// the rest. The ten columns here are replaced when the config loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeListKZJ = new cxTreeList();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand9 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand10 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand11 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnImportExcel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tvCatalog = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Button() == null ? null : new System.Windows.Forms.Panel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListKZJ)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeListKZJ);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // treeListKZJ
            // 
            this.treeListKZJ.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand12,
            this.treeListBand4,
            this.treeListBand1,
            this.treeListBand5,
            this.treeListBand2,
            this.treeListBand6,
            this.treeListBand3,
            this.treeListBand7,
            this.treeListBand9,
            this.treeListBand10,
            this.treeListBand11});
            this.treeListKZJ.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn10,
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn8,
            this.treeListColumn11,
            this.treeListColumn12,
            this.treeListColumn6});
            this.treeListKZJ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListKZJ.Name = "treeListKZJ";
            // 
            // treeListBand12
            // 
            this.treeListBand12.Name = "treeListBand12";
            // 
            // treeListBand4
            // 
            this.treeListBand4.Name = "treeListBand4";
            // 
            // treeListBand1
            // 
            this.treeListBand1.Name = "treeListBand1";
            // 
            // treeListBand5
            // 
            this.treeListBand5.Name = "treeListBand5";
            // 
            // treeListBand2
            // 
            this.treeListBand2.Name = "treeListBand2";
            // 
            // treeListBand6
            // 
            this.treeListBand6.Name = "treeListBand6";
            // 
            // treeListBand3
            // 
            this.treeListBand3.Name = "treeListBand3";
            // 
            // treeListBand7
            // 
            this.treeListBand7.Name = "treeListBand7";
            // 
            // treeListBand9
            // 
            this.treeListBand9.Name = "treeListBand9";
            // 
            // treeListBand10
            // 
            this.treeListBand10.Name = "treeListBand10";
            // 
            // treeListBand11
            // 
            this.treeListBand11.Name = "treeListBand11";
            // 
            // treeListColumn10
            // 
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.Caption = "序号";
            this.treeListColumn10.FieldName = "Index";
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Caption = "编码";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 1;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 2;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Caption = "规格";
            this.treeListColumn3.FieldName = "GG";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 3;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Caption = "单位";
            this.treeListColumn4.FieldName = "DW";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 4;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Caption = "数量";
            this.treeListColumn5.FieldName = "SL";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 5;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Caption = "控制价单价";
            this.treeListColumn8.FieldName = "KZJDJ";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 6;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.Caption = "单价";
            this.treeListColumn11.FieldName = "DJ";
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 7;
            // 
            // treeListColumn12
            // 
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.Caption = "合价";
            this.treeListColumn12.FieldName = "HJ";
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 8;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Caption = "来源";
            this.treeListColumn6.FieldName = "LY";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 9;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tvCatalog);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(220, 400);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 24);
            this.label1.Text = "单位工程：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvCatalog
            // 
            this.tvCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCatalog.HideSelection = false;
            this.tvCatalog.Name = "tvCatalog";
            this.tvCatalog.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalog_AfterSelect);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnConfirm);
            this.panel3.Controls.Add(this.btnImportExcel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(600, 36);
            // 
            // btnImportExcel
            // 
            this.btnImportExcel.Location = new System.Drawing.Point(6, 6);
            this.btnImportExcel.Name = "btnImportExcel";
            this.btnImportExcel.Size = new System.Drawing.Size(90, 24);
            this.btnImportExcel.Text = "导入Excel";
            this.btnImportExcel.UseVisualStyleBackColor = true;
            this.btnImportExcel.Click += new System.EventHandler(this.btnImportExcel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(102, 6);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 24);
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // 评审的主要材料导入窗体
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "评审的主要材料导入窗体";
            this.Size = new System.Drawing.Size(820, 400);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListKZJ)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// excel导入的信息类
        /// </summary>
        public class PsZyClItem : Element
        {
            /// <summary>
            /// A row of the sheet: each cell under a caption of the grid's columns (or under the
            /// field's own name) gives that field.
            /// </summary>
            public PsZyClItem(DataRow row, DevExpress.XtraTreeList.TreeList treeList)
            {
                // Fields are keyed by each column's FieldName, so under a config that lacks a
                // field, that field reads as empty or takes its default below.
                this.RowData = new PsZyClRow();
                foreach (TreeListColumn column in treeList.Columns)
                {
                    if (string.IsNullOrEmpty(column.FieldName))
                        continue;
                    // The caption is tried first, then the field name. Example: a column captioned
                    // 数量 and bound to SL reads the sheet's 数量 column, or a column headed SL when
                    // there is no 数量; with neither, the field is absent.
                    string caption = row.Table.Columns.Contains(column.Caption ?? "") ? column.Caption : column.FieldName;
                    if (row.Table.Columns.Contains(caption))
                        this.RowData.Values[column.FieldName] = Convert.ToString(row[caption]).Trim();
                }
                // Missing text fields read as empty strings.
                this.bh = this.RowData.GetString("BH");
                this.mc = this.RowData.GetString("MC");
                this.gg = this.RowData.GetString("GG");
                this.dw = this.RowData.GetString("DW");
                this.ly = this.RowData.GetString("LY");
                this.index = this.RowData.GetString("Index");
                this.sl = this.RowData.GetDouble("SL", 0);
                this.kzjdj = this.RowData.GetDouble("KZJDJ", 0);
                this.dj = this.RowData.GetDouble("DJ", 0);
                // HJ, KZJHJ, BHSDJ and BHSKZJDJ fall back to derived values only when their cell
                // is missing or not a number. Example: SL 4 and KZJDJ 12.5 give KZJHJ 50, and SL 4
                // with DJ 2.5 gives HJ 25.
                this.hj = this.RowData.GetDouble("HJ", Math.Round(this.sl * this.dj, 2));
                this.KZJHJ = this.RowData.GetDouble("KZJHJ", Math.Round(this.sl * this.kzjdj, 2));
                this.BHSDJ = this.RowData.GetDouble("BHSDJ", this.dj);
                this.BHSKZJDJ = this.RowData.GetDouble("BHSKZJDJ", this.kzjdj);
                this.BHSKZJFYZCJE = this.RowData.GetDouble("BHSKZJFYZCJE", 0);
                // The sheet's own record has no catalog or NodeKey yet, and confirm sets both when
                // it is saved. USERPRICE and USERPRICE_HJ start from DJ and HJ, and LY becomes
                // CLLY.
                this.excelItem = new DwZyClSbItem
                {
                    BH = this.bh, MC = this.mc, GG = this.gg, DW = this.dw, SL = this.sl, KZJDJ = this.kzjdj, KZJHJ = this.KZJHJ,
                    DJ = this.dj, HJ = this.hj, USERPRICE = this.dj, USERPRICE_HJ = this.hj, CLLY = this.ly
                };
            }

            /// <summary>
            /// The sheet row the item was read from, by field.
            /// </summary>
            public PsZyClRow RowData { get; private set; }

            /// <summary>控制价合价</summary>
            public double KZJHJ { get; set; }

            /// <summary>不含税单价</summary>
            public double BHSDJ { get; set; }

            /// <summary>不含税控制价单价</summary>
            public double BHSKZJDJ { get; set; }

            /// <summary>不含税控制价费用中材料金额</summary>
            public double BHSKZJFYZCJE { get; set; }

            private DwZyClSbItem dwZyClSbItem;

            /// <summary>
            /// 存储在系统中的数据
            /// </summary>
            public DwZyClSbItem DwZyClSbItem { get => dwZyClSbItem; set => dwZyClSbItem = value; }
            /// <summary>
            /// 存储在excel中的数据
            /// </summary>
            public DwZyClSbItem ExcelItem { get => excelItem; set => excelItem = value; }
            /// <summary>
            /// Summary row linked by code, name, spec and unit; MatchList gives every imported row
            /// one, either existing or new with LB 主.
            /// </summary>
            public ClHzItem ClHzItem { get => clHzItem; set => clHzItem = value; }
            /// <summary>
            /// When true, confirm discards the stored record and saves the sheet item instead.
            /// </summary>
            public bool IsMatch { get => isMatch; set => isMatch = value; }
            /// <summary>
            /// The sheet's serial number text, shown in the first designer column.
            /// </summary>
            public string Index { get => index; set => index = value; }

            private DwZyClSbItem excelItem;

            private ClHzItem clHzItem;

            private bool isMatch = false;

            private string index;

            /// <summary>
            /// Code, name, spec and unit are read-only after construction; they are the keys that
            /// all matching uses.
            /// </summary>
            public string BH { get => bh; }

            /// <summary>
            /// 名称
            /// </summary>
            public string MC { get => mc;}
            /// <summary>
            /// 规格
            /// </summary>
            public string GG { get => gg;}
            /// <summary>
            /// 单位
            /// </summary>
            public string DW { get => dw;}
            /// <summary>
            /// 控制价单价
            /// </summary>
            public double KZJDJ { get => kzjdj; set => kzjdj = value; }
            /// <summary>
            /// 消耗量
            /// </summary>
            public double SL { get => sl; set => sl = value; }
            /// <summary>
            /// 单价
            /// </summary>
            public double DJ { get => dj; set => dj = value; }
            /// <summary>
            /// 合价
            /// </summary>
            public double HJ { get => hj; set => hj = value; }
            /// <summary>
            /// Source text from the sheet; it becomes CLLY of the sheet item.
            /// </summary>
            public string LY { get => ly;}

            private string bh;
            private string mc;
            private string gg;
            private string dw;
            private double kzjdj;
            private double sl;
            private double dj;
            /// <summary>
            /// 合价
            /// </summary>
            private double hj;

            /// <summary>
            /// 来源
            /// </summary>
            private string ly;
        }

        /// <summary>
        /// Raw cell text of one sheet row by field name, together with the NodeKey that confirm
        /// gives the saved record (0 until then).
        /// </summary>
        public class PsZyClRow
        {
            public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

            public double NodeKey { get; set; }

            public string GetString(string field)
            {
                string value;
                // A missing field reads as an empty string, never null.
                return this.Values.TryGetValue(field, out value) ? value : string.Empty;
            }

            /// <summary>
            /// The field's number; defaultValue when the cell is missing or no number.
            /// </summary>
            public double GetDouble(string field, double defaultValue)
            {
                double value;
                // Parsing uses the current culture, and an empty or non-numeric cell gives
                // defaultValue. Example: "12.5" gives 12.5, while "" gives the default.
                return double.TryParse(this.GetString(field), out value) ? value : defaultValue;
            }
        }

        /// <summary>
        /// Groups a catalog with its imported rows and its summary rows.
        /// </summary>
        private class NodeData
        {
            private GcCatalog catalog;
            private List<PsZyClItem> psZyClItems;
            private List<ClHzItem> clHzItems;

            public GcCatalog Catalog { get => catalog; set => catalog = value; }
            public List<PsZyClItem> PsZyClItems { get => psZyClItems; set => psZyClItems = value; }
            public List<ClHzItem> ClHzItems { get => clHzItems; set => clHzItems = value; }
        }
    }
}
