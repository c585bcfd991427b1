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

        /// <summary>
        /// The workspace must be set first, and the controls created before config and catalog
        /// set-up read them.
        /// </summary>
        public 评审的主要材料导入窗体(IDocumentWorkspace workspace)
        {
            this.workspace = workspace;
            this.InitializeComponent();
            this.InitConfigData();
            this.CreateCatalog();

            
        }

        private IDocumentWorkspace workspace { get; set; }
        
        /// <summary>
        /// If the global configuration or its parameter is missing, the tree list keeps only its
        /// designer bands. The config path is stored on the shared band helper.
        /// </summary>
        private void InitConfigData()
        {
            Configuration configuration = VipSoftEnvironment.GetGlobalConfiguration(VipSoftEnvironment.GLOBALCONFIG_PSZYCLCONST);
            if (configuration == null)
            {
                return;
            }

            Parameter parameter = configuration.ConfigItemDictionary["Config"] as Parameter;
            if (parameter != null)
            {
                // If Value is an absolute path, Path.Combine returns it unchanged.
                this.ConfigFile = Path.Combine(VipSoftEnvironment.RootDirectoryPath, parameter.Value);

                if (BandHelp.Initlize(this.ConfigFile))
                {
                    // The bands are applied only when the helper reports that the file loaded.
                    this.treeListKZJ.Initialize(BandHelp.TreeListBands);
                }
            }
        }

        /// <summary>
        /// 获取当前活动的单位工程清单文件
        /// </summary>
        private GcCatalog ActiveCatalog
        {
            // This is read afresh on every access from the active pane. It is null when that
            // pane's tag is not a GcCatalog.
            get
            {
                return this.workspace.ActiveCatalog;
            }
        }

        /// <summary>
        /// This is a shared singleton, so the config file and bands set here are seen by every
        /// other user of it.
        /// </summary>
        private PsZyClBandHelp BandHelp
        {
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
            // The tree is cleared first so repeated calls do not duplicate nodes.
            tvCatalog.Nodes.Clear();
            foreach (GcCatalog catalog in this.workspace.Document.Catalogs)
            {
                TreeNode treeNode = new TreeNode(catalog.DisplayString);
                treeNode.Tag = catalog;
                this.tvCatalog.Nodes.Add(treeNode);
                // This requires a non-null active catalog. Only root catalogs are compared, so an
                // active child catalog selects nothing.
                if (this.ActiveCatalog.Id.Equals(catalog.Id))
                {
                    this.tvCatalog.SelectedNode = treeNode;
                }

                // Recursion depth equals the depth of the catalog nesting.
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

                ChildCatalogs(childNode, item);
            }
        }

        #endregion


        #region  根据Excel导入需要的主要材料数据，导入时需要有通价调整需要相关的数据

        private void btnImportExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "EXCEL工作表(*.xls)|*.xls|EXCEL工作表(*.xlsx)|*.xlsx";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                GcCatalog catalog = ActiveCatalog;
                // This parses as (catalog is GcDwgc) == false, so a null active catalog also gets
                // the warning.
                if (catalog is GcDwgc == false)
                {
                    MessageUtil.ShowWarning("主材表导入时，源数据必须从[单位工程窗口]中导入，请确认后重新操作");
                    return;
                }



                //从Excel中读数据到内存data table 中
                CExcelImportExecute execute = new CExcelImportExecute();

                // Only the single table returned by GetDataTable is passed on.
                execute.HandlerExcelReader += delegate (CXPOIReader reader)
                {
                    CDataTableCollection dtc = new CDataTableCollection();
                    CDataTable dt = reader.GetDataTable();
                    dtc.Add(dt);
                    return dtc;
                };

                // The band helper supplies the column layout used to read the sheet.
                DataRow[] drs = execute.ExecuteDataTables(openFileDialog.FileName, BandHelp);

                // When nothing is imported, the first root node is selected and the handler
                // returns.
                if (drs.Length <= 0)
                {
                    tvCatalog.SelectedNode = tvCatalog.Nodes[0];
                    return;
                }
                // Cast throws InvalidCastException unless every returned row really is a
                // PsZyClItem.
                List<PsZyClItem> psZyClItems = drs.Cast<PsZyClItem>().ToList();

                //将源数据与清单ID关联起来 便于实现
                
                
                TreeNode treeNoes = tvCatalog.Nodes[0];
                
                Action<TreeNodeCollection> action = (x) =>
                {
                    // The action is called with the root nodes only. It reaches their direct
                    // children through the inner loop but goes no deeper.
                    foreach (TreeNode node in x)
                    {
                        GcCatalog gcCatalog = node.Tag as GcCatalog;
                        // ToList fixes the matching rows before the key starts growing, so the
                        // additions in the loop below do not change which rows are summed.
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
                // The root catalog's key is reset before the pass and then serves as the lower
                // bound. Rows whose key is below 0.01 are left out of its sums.
                treeNoes.Tag.As<GcCatalog>().NodeKey = 0.01;
                action(tvCatalog.Nodes);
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
            foreach (var psZyClItem in psZyClItems)
            {
                //将excel中的数据与数据库的主材库数据匹配
                dwZyClSbItems.Where(x => x.BH.Equals(psZyClItem.BH) && x.MC.Equals(psZyClItem.MC)
                && x.GG.Equals(psZyClItem.GG) && x.DW.Equals(psZyClItem.DW)).ToList()
                    .ForEach(y => psZyClItem.DwZyClSbItem = y);
                

                ClHzItem clHzItem = clHzItems.FirstOrDefault(x =>
                        x.BH.Equals(psZyClItem.BH) && x.MC.Equals(psZyClItem.MC) && x.GG.Equals(psZyClItem.GG)
                        && x.DW.Equals(psZyClItem.DW));
                

                if (clHzItem != null)
                {
                    if(psZyClItem.DwZyClSbItem == null)
                    {
                        //后面用4个序列：分别与此清单级下进行匹配，
                        //第一个序列进行匹配，如果有名称相同，规格相同，单位相同的，则直接采用此序列中的信息
                        var Ps = psZyClItems.Where(x => x.DwZyClSbItem != null);
                        ClHzItem psclhzItem = clHzItems.FirstOrDefault(y => Ps
                        .Any(x => x.BH.Equals(y.BH) && x.MC.Equals(y.MC)
                        && x.GG.Equals(y.GG) && x.DW.Equals(y.DW)));
                        if(psclhzItem != null)
                        {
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
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.workspace.App.SetAppStatus("正在保存.....");

            // This requires the tree list's Tag to hold the grid view. Otherwise the next line
            // throws.
            cxGridView cxGridView = this.treeListKZJ.Tag as cxGridView;
            // Only the selected rows are written. The full list is used for the summary refresh
            // below.
            List<PsZyClItem> psZyClItems = cxGridView.SelectedRows<PsZyClItem>();
            List<PsZyClItem> ps = cxGridView.GetRows<PsZyClItem>();

            // Each selected row takes exactly one value from this counter, in selection order,
            // whichever branch it goes through. With a catalog key of 100 and three selected rows,
            // the rows get keys 101, 102 and 103.
            double hxjg = 1;
            foreach (PsZyClItem item in psZyClItems)
            {
                // For a matched row, the stored record is deleted and the Excel data takes its
                // place.
                if (item.IsMatch)
                {
                    //不采用系统中数据，删除系统数据,采用Excel
                    if (item.DwZyClSbItem != null)
                    {
                        // The delete must come before the rebind below, because after it the
                        // stored record is no longer reachable from the row.
                        this.workspace.DocumentService.Delete(item.DwZyClSbItem);
                    }

                    // This must precede the next lines, which read the unit price through
                    // DwZyClSbItem.
                    item.DwZyClSbItem = item.ExcelItem;//使用excel中的数据
                    #region 计算采用Excel中的数据
                    // Math.Round uses banker's rounding here. For example, SL 12.5 times KZJDJ
                    // 3.333 gives 41.6625, which rounds to 41.66, and 0.125 rounds to 0.12.
                    item.HJ = Math.Round(item.SL * item.KZJDJ, 2);
                    item.ClHzItem.KZJDJ = item.DwZyClSbItem.KZJDJ;
                    // With a unit price of 0 this double division gives Infinity or NaN instead of
                    // throwing.
                    item.ClHzItem.DWKZJHJ = Math.Round(item.ClHzItem.KZJHJ / item.KZJDJ, 3);
                    #endregion

                    item.DwZyClSbItem.GcCatalog = ActiveCatalog;
                    // The key and catalog are set before Save so the stored record gets its new
                    // position. The grid row then mirrors that key.
                    item.DwZyClSbItem.NodeKey = ActiveCatalog.NodeKey + hxjg++;
                    item.RowData.NodeKey = item.DwZyClSbItem.NodeKey;
                    this.workspace.DocumentService.Save(item.DwZyClSbItem);


                }
                else
                {
                    #region   采用原有的,用系统的数据
                    if (item.DwZyClSbItem != null)
                    {
                        // A record owned by the active catalog is updated in place. A record owned
                        // by another catalog is left alone, and a new one is built for this
                        // catalog.
                        if (item.DwZyClSbItem.GcCatalog == ActiveCatalog)
                        {
                            //继续采用原有的
                            item.DwZyClSbItem.SL = item.SL;
                            item.DwZyClSbItem.KZJDJ = item.KZJDJ;
                            item.DwZyClSbItem.DJ = item.DJ;
                            item.DwZyClSbItem.HJ = item.HJ;


                            item.DwZyClSbItem.BHSKZJDJ = item.KZJDJ;
                            // The ratio is rounded to 2 places, for example 100 / 3 gives 33.33.
                            item.DwZyClSbItem.BHSKZJFYZCJE = Math.Round(item.KZJHJ / item.BHSDJ , 2);
                            item.DwZyClSbItem.USERPRICE = item.DJ;
                            item.DwZyClSbItem.USERPRICE_HJ = item.HJ;

                            // Every rate field is reset to the same fixed 100 or 0 values that the
                            // new-record branch uses. An updated record therefore ends up with the
                            // same rates as a new one.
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
                            this.workspace.DocumentService.Save(item.DwZyClSbItem);
                        }
                        else
                        {
                            //新建
                            #region  自动生成
                            DwZyClSbItem dwZyClSbItem = new DwZyClSbItem();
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
                            // The source and source price are taken from the Excel item's own
                            // stored record when it has one. Otherwise the source is empty and the
                            // price is 0.
                            if (item.ExcelItem.DwZyClSbItem != null)
                            {
                                dwZyClSbItem.CLLY = item.ExcelItem.DwZyClSbItem.CLLY;
                                dwZyClSbItem.CLDJ = item.ExcelItem.DwZyClSbItem.CLDJ;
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

                            // From here on, the later passes read this new record through the row.
                            item.DwZyClSbItem = dwZyClSbItem;
                            #endregion
                            //新版2017时，新建的不用记忆单价
                            
                            item.ClHzItem.KZJDJ = item.ExcelItem.KZJDJ;
                            item.ClHzItem.DWKZJHJ = Math.Round(item.ClHzItem.KZJHJ / item.KZJDJ, 3);

                            item.ExcelItem.GcCatalog = ActiveCatalog;
                            item.ExcelItem.NodeKey = ActiveCatalog.NodeKey + hxjg++;
                            item.RowData.NodeKey = item.ExcelItem.NodeKey;
                            this.workspace.DocumentService.Save(item.ExcelItem);
                        }
                    }
                    else//不存在
                    {
                        #region 采用新的Excel的数据
                        // When there is no stored match, the Excel row itself becomes the stored
                        // record.
                        item.DwZyClSbItem = item.ExcelItem;
                        #region 计算采用Excel中的数据

                        item.HJ = Math.Round(item.SL * item.KZJDJ, 2);
                        item.ClHzItem.KZJDJ = item.ExcelItem.KZJDJ;
                        item.ClHzItem.DWKZJHJ = Math.Round(item.ClHzItem.KZJHJ / item.KZJDJ, 3);
                        // The stored user total takes the rounded total just computed.
                        item.ExcelItem.USERPRICE_HJ = item.HJ;
                        #endregion
                        item.DwZyClSbItem.GcCatalog = ActiveCatalog;
                        item.DwZyClSbItem.NodeKey = ActiveCatalog.NodeKey + hxjg++;
                        item.RowData.NodeKey = item.DwZyClSbItem.NodeKey;
                        this.workspace.DocumentService.Save(item.DwZyClSbItem);
                        #endregion

                    }
                    #endregion
                }
            }
            #region 实现动态更新数据

            this.workspace.App.SetAppStatus("正在更新汇总主材表.....");
            // All grid rows are refreshed here, not only the selected ones. Rows without a stored
            // record are skipped.
            foreach (var psZyClItem in ps)
            {
                if (psZyClItem.DwZyClSbItem != null)
                {
                    psZyClItem.ClHzItem.GGSLHJ = psZyClItem.DwZyClSbItem.SL;
                    psZyClItem.ClHzItem.KZJDJ = psZyClItem.DwZyClSbItem.KZJDJ;

                    this.workspace.DocumentService.Update(psZyClItem.ClHzItem.Memento());
                }
            }
            this.workspace.App.SetAppStatus("正在更新施工级主材表.....");
            // This list is built on the UI thread before the thread starts. The background pass
            // works from this snapshot. It keeps only rows whose summary item belongs to the
            // active catalog.
            var psZyClItemNews = ps.Where(x => x.ClHzItem.GcCatalog == ActiveCatalog).ToList();
            foreach (var psZyClItem in psZyClItemNews)
            {
                if (psZyClItem.DwZyClSbItem != null)
                {
                    IMemento memento = psZyClItem.DwZyClSbItem.Memento();
                    // The total is overwritten only when the memento already holds it and its
                    // current value parses as a number. Other values are left as they are.
                    if (memento.InternalContain("ClHzItem_KZJHJ"))
                    {
                        double clhz_kzjhj;
                        if (double.TryParse(memento["ClHzItem_KZJHJ"].ToString(), out clhz_kzjhj))
                        {
                            memento.InnerDictionary["ClHzItem_KZJHJ"] = psZyClItem.ClHzItem.KZJHJ;
                        }
                    }
                    // The node key comes from the Excel item, not from the stored record.
                    memento.InnerDictionary[QDKeys.MEMENTO_NODEKEY] = psZyClItem.ExcelItem.NodeKey;
                    // When Update is called, the memento does not yet hold the rewritten keys
                    // below. They are set afterwards for the design-estimate action and the
                    // account knots.
                    this.workspace.DocumentService.Update(memento);

                    // Both spellings of the build key are written, "BuildKey" copied into
                    // "buildKey", because the calls that follow read the lower-case entries.
                    memento.InnerDictionary[QDKeys.QDKEY] = memento.InnerDictionary[QDKeys.QDKEYBACKUP];
                    memento.InnerDictionary[QDKeys.MEMENTO_NODEKEY] = psZyClItem.ExcelItem.NodeKey;
                    memento.InnerDictionary["NodeKey"] = psZyClItem.ExcelItem.NodeKey;
                    memento.InnerDictionary["buildKey"] = memento.InnerDictionary["BuildKey"];
                    memento.InnerDictionary["qdkeyFormActive"] = memento.InnerDictionary["BuildKeyFormActive"];
                    // This pass applies the stored record as an Add. The summary pass inside the
                    // thread applies its memento as an Update.
                    this.workspace.ApplyDeAction(memento, InvokeDataActionKind.Add);


                    QDCommon.AddAccountDataKnotFromMemento(memento, "Build");
                    QDCommon.AddAccountDataKnotFromMemento(memento, "Build2");
                }
            }

            this.workspace.App.SetAppStatus("保存完成");
            #endregion

            #region  汇总过程计算的太慢 造成死锁 将后续过程放到子线程里执行
            // The export and summary updates run on a separate thread so the click handler can
            // return. Background status means the thread does not keep the process alive when the
            // application exits.
            Thread updateSaveExHtz = new Thread(new ThreadStart(delegate ()
            {
                this.workspace.App.SetAppStatus("正在更新导出-》汇总主材表");
                #region   更新导出-》汇总主材表
                foreach (GcCatalog catalog in this.workspace.Document.Catalogs)
                {
                    tempDwzycl temp = catalog as tempDwzycl;
                    if (temp != null)
                    {
                        // This adds a fresh export row for every new row when two things hold: the
                        // export catalog's scopes include the active scope, and no new row already
                        // carries the export's own scope. A null clScopes counts as not included.
                        if ((temp.clScopes == null ? false : temp.clScopes.Contains(ActiveCatalog.Scope)) && !psZyClItemNews.Any(x => x.ExcelItem.Scope == temp.Scope))
                        {
                            //替换掉导出
                            foreach (PsZyClItem item in psZyClItemNews)
                            {
                                GcDwzyclsb gcDwzyclsb = new GcDwzyclsb();
                                gcDwzyclsb.NodeKey = 0;
                                gcDwzyclsb.ImportCatalogID = ActiveCatalog.Id;
                                gcDwzyclsb.ExportCatalogID = temp.ID;
                                gcDwzyclsb.BH = item.BH;
                                gcDwzyclsb.MC = item.MC;
                                gcDwzyclsb.GG = item.GG;
                                gcDwzyclsb.DW = item.DW;
                                gcDwzyclsb.XH = item.ClHzItem.XH;
                                gcDwzyclsb.KZJDJ = item.KZJDJ;
                                gcDwzyclsb.KZJHJ = item.KZJHJ;
                                gcDwzyclsb.SJXS = item.DwZyClSbItem.JXSYF;

                                gcDwzyclsb.BHSKZJDJ = item.BHSKZJDJ;
                                gcDwzyclsb.BHSKZJFYZCJE = item.BHSKZJFYZCJE;
                                gcDwzyclsb.SL = item.SL;
                                gcDwzyclsb.USERPRICE = item.DJ;
                                gcDwzyclsb.USERPRICE_HJ = item.HJ;
                                gcDwzyclsb.CLF = item.ClHzItem.CLF;
                                gcDwzyclsb.持平 = item.ClHzItem.持平;
                                gcDwzyclsb.GLF = item.ClHzItem.GLF;
                                gcDwzyclsb.QTF = item.ClHzItem.qtf;
                                gcDwzyclsb.LR = item.ClHzItem.LR;
                                gcDwzyclsb.BQCLF = item.ClHzItem.BQCLF;
                                gcDwzyclsb.BQY = item.ClHzItem.BQY;
                                gcDwzyclsb.BQGLF = item.ClHzItem.BQGLF;
                                gcDwzyclsb.BQQTF = item.ClHzItem.BQQTF;
                                gcDwzyclsb.BQLR = item.ClHzItem.BQLR;
                                gcDwzyclsb.BQJCF = item.ClHzItem.BQJCF;
                                gcDwzyclsb.BQGGFY = item.ClHzItem.BQGGFY;
                                gcDwzyclsb.SGGF = item.ClHzItem.SGGF;
                                gcDwzyclsb.ZCF = item.ClHzItem.ZCF;
                                gcDwzyclsb.JXSYF = item.ClHzItem.JXSYF;
                                gcDwzyclsb.GGFY = item.ClHzItem.GGFY;
                                gcDwzyclsb.SXH = 0;
                                gcDwzyclsb.YS = "否";
                                gcDwzyclsb.CLLY = item.ClHzItem.CLLY;
                                gcDwzyclsb.CLDJ = item.ClHzItem.CLDJ;
                                gcDwzyclsb.USERPRICE_LAST_CLF = item.ClHzItem.USERPRICE_LAST_CLF;
                                gcDwzyclsb.USERPRICE_LAST_JXSY = item.ClHzItem.USERPRICE_LAST_JXSY;
                                gcDwzyclsb.USERPRICE_LAST_SGGF = item.ClHzItem.USERPRICE_LAST_SGGF;
                                gcDwzyclsb.USERPRICE_LAST_ZCF = item.ClHzItem.USERPRICE_LAST_ZCF;
                                gcDwzyclsb.USERPRICE_LAST_GGFY = item.ClHzItem.USERPRICE_LAST_GGFY;
                                gcDwzyclsb.USERPRICE_LAST_GLF = item.ClHzItem.USERPRICE_LAST_GLF;
                                gcDwzyclsb.USERPRICE_LAST_LR = item.ClHzItem.USERPRICE_LAST_LR;
                                gcDwzyclsb.USERPRICE_LAST_QTF = item.ClHzItem.USERPRICE_LAST_QTF;
                                gcDwzyclsb.CLSJ = item.ClHzItem.CLSJ;
                                gcDwzyclsb.USERPRICE_LAST_CLSJ = item.ClHzItem.USERPRICE_LAST_CLSJ;
                                gcDwzyclsb.BZ = "";

                                this.workspace.DocumentService.Save(gcDwzyclsb);
                            }
                        }
                        // This only runs when the export's scopes do not include the active scope,
                        // so it never overlaps the insert pass above. It is skipped when clScopes
                        // is null. An export row whose BH/MC/GG/DW matches a new row is rewritten.
                        // Any other export row is deleted, so afterwards the export for this
                        // catalog holds only the imported materials.
                        if (temp.clScopes != null && !temp.clScopes.Contains(ActiveCatalog.Scope))
                        {
                            foreach (IKey detem in this.workspace.DocumentService.Select(new MementoSelector(DataAccessKinds.List, "GcDwzyclsb", "ExportCatalogID", temp.ID)))
                            {
                                GcDwzyclsb gcDwzyclsb = detem as GcDwzyclsb;

                                // string.CompareTo is a culture-sensitive comparison, so the
                                // matching here can differ from the Equals calls used elsewhere in
                                // this class.
                                PsZyClItem psZyClItem = psZyClItemNews.FirstOrDefault(x => x.BH.CompareTo(gcDwzyclsb.BH) == 0 && x.MC.CompareTo(gcDwzyclsb.MC) == 0 && x.GG.CompareTo(gcDwzyclsb.GG) == 0 && x.DW.CompareTo(gcDwzyclsb.DW) == 0);

                                if (psZyClItem != null)
                                {
                                    gcDwzyclsb.ImportCatalogID = this.ActiveCatalog.Id;
                                    gcDwzyclsb.BH = psZyClItem.BH;
                                    gcDwzyclsb.MC = psZyClItem.MC;
                                    gcDwzyclsb.GG = psZyClItem.GG;
                                    gcDwzyclsb.DW = psZyClItem.DW;
                                    gcDwzyclsb.XH = psZyClItem.ClHzItem.XH;
                                    gcDwzyclsb.KZJDJ = psZyClItem.KZJDJ;
                                    gcDwzyclsb.KZJHJ = psZyClItem.KZJHJ;
                                    gcDwzyclsb.SJXS = psZyClItem.DwZyClSbItem.JXSYF;

                                    gcDwzyclsb.BHSKZJDJ = psZyClItem.BHSKZJDJ;
                                    gcDwzyclsb.BHSKZJFYZCJE = psZyClItem.BHSKZJFYZCJE;
                                    gcDwzyclsb.SL = psZyClItem.SL;
                                    gcDwzyclsb.USERPRICE = psZyClItem.DJ;
                                    gcDwzyclsb.USERPRICE_HJ = psZyClItem.HJ;
                                    gcDwzyclsb.CLF = psZyClItem.ClHzItem.CLF;
                                    gcDwzyclsb.持平 = psZyClItem.ClHzItem.持平;
                                    gcDwzyclsb.GLF = psZyClItem.ClHzItem.GLF;
                                    gcDwzyclsb.QTF = psZyClItem.ClHzItem.qtf;
                                    gcDwzyclsb.LR = psZyClItem.ClHzItem.LR;
                                    gcDwzyclsb.BQCLF = psZyClItem.ClHzItem.BQCLF;
                                    gcDwzyclsb.BQY = psZyClItem.ClHzItem.BQY;
                                    gcDwzyclsb.BQGLF = psZyClItem.ClHzItem.BQGLF;
                                    gcDwzyclsb.BQQTF = psZyClItem.ClHzItem.BQQTF;
                                    gcDwzyclsb.BQLR = psZyClItem.ClHzItem.BQLR;
                                    gcDwzyclsb.BQJCF = psZyClItem.ClHzItem.BQJCF;
                                    gcDwzyclsb.BQGGFY = psZyClItem.ClHzItem.BQGGFY;
                                    gcDwzyclsb.SGGF = psZyClItem.ClHzItem.SGGF;
                                    gcDwzyclsb.ZCF = psZyClItem.ClHzItem.ZCF;
                                    gcDwzyclsb.JXSYF = psZyClItem.ClHzItem.JXSYF;
                                    gcDwzyclsb.GGFY = psZyClItem.ClHzItem.GGFY;
                                    gcDwzyclsb.SXH = 0;
                                    gcDwzyclsb.YS = "否";
                                    gcDwzyclsb.CLLY = psZyClItem.ClHzItem.CLLY;
                                    gcDwzyclsb.CLDJ = psZyClItem.ClHzItem.CLDJ;
                                    gcDwzyclsb.USERPRICE_LAST_CLF = psZyClItem.ClHzItem.USERPRICE_LAST_CLF;
                                    gcDwzyclsb.USERPRICE_LAST_JXSY = psZyClItem.ClHzItem.USERPRICE_LAST_JXSY;
                                    gcDwzyclsb.USERPRICE_LAST_SGGF = psZyClItem.ClHzItem.USERPRICE_LAST_SGGF;
                                    gcDwzyclsb.USERPRICE_LAST_ZCF = psZyClItem.ClHzItem.USERPRICE_LAST_ZCF;
                                    gcDwzyclsb.USERPRICE_LAST_GGFY = psZyClItem.ClHzItem.USERPRICE_LAST_GGFY;
                                    gcDwzyclsb.USERPRICE_LAST_GLF = psZyClItem.ClHzItem.USERPRICE_LAST_GLF;
                                    gcDwzyclsb.USERPRICE_LAST_LR = psZyClItem.ClHzItem.USERPRICE_LAST_LR;
                                    gcDwzyclsb.USERPRICE_LAST_QTF = psZyClItem.ClHzItem.USERPRICE_LAST_QTF;
                                    gcDwzyclsb.CLSJ = psZyClItem.ClHzItem.CLSJ;
                                    gcDwzyclsb.USERPRICE_LAST_CLSJ = psZyClItem.ClHzItem.USERPRICE_LAST_CLSJ;
                                    gcDwzyclsb.BZ = "";

                                    this.workspace.DocumentService.Update(gcDwzyclsb);
                                }
                                else
                                {
                                    this.workspace.DocumentService.Delete(gcDwzyclsb);
                                }
                            }
                        }
                        // This check is independent of the two above. It updates the summary and
                        // stored records when the export catalog shares the active scope.
                        if (temp.Scope == ActiveCatalog.Scope)
                        {
                            #region   如果是本清单，更新本清单下的汇总施工级主材表
                            foreach (PsZyClItem item in psZyClItemNews)
                            {
                                IMemento memento = item.ClHzItem.Memento();
                                // Summary items whose memento lacks a quantity entry are skipped
                                // entirely.
                                if (memento.InternalContain("ClHzItem_SL") == false)
                                {
                                    continue;
                                }
                                memento.InnerDictionary["ClHzItem_SL"] = item.DwZyClSbItem.SL;
                                // The price fields are written only when the stored total is
                                // positive. Otherwise they keep their previous values.
                                if (item.DwZyClSbItem.KZJHJ > 0)
                                {
                                    memento.InnerDictionary["ClHzItem_KZJDJ"] = item.ClHzItem.KZJHJ;
                                    memento.InnerDictionary["ClHzItem_DWKZJHJ"] = Math.Round(item.ClHzItem.KZJHJ / item.DwZyClSbItem.KZJDJ,3);
                                }
                                // This applies when the stored record belongs to a different
                                // catalog than its summary item. The record's quantity is then
                                // added to both running counts. For example, GCBHXSSL 20 plus SL 5
                                // gives 25.
                                if (item.ClHzItem.GcCatalog != item.DwZyClSbItem.GcCatalog)
                                {
                                    memento.InternalContain("ClHzItem_GCBHXSSL");
                                    double gcbhxssl;
                                    if (double.TryParse(memento["ClHzItem_GCBHXSSL"].ToString(), out gcbhxssl))
                                    {
                                        memento.InnerDictionary["ClHzItem_GCBHXSSL"] = gcbhxssl + item.DwZyClSbItem.SL;
                                    }
                                    // The key is created with 0 first, so the read below always
                                    // finds a value.
                                    if (memento.InternalContain("ClHzItem_GCBHXSSLBQD") == false)
                                    {
                                        memento.InnerDictionary.Add("ClHzItem_GCBHXSSLBQD", 0);
                                    }
                                    // If the value does not parse, TryParse sets the result to 0.
                                    // The stored value then becomes the record's quantity alone.
                                    double.TryParse(memento.InnerDictionary["ClHzItem_GCBHXSSLBQD"].ToString(), out gcbhxssl);
                                    memento.InnerDictionary["ClHzItem_GCBHXSSLBQD"] = gcbhxssl + item.DwZyClSbItem.SL;
                                }

                                this.workspace.DocumentService.Update(memento);


                                #region 设计概算数据更新
                                memento.InnerDictionary[QDKeys.QDKEY] = memento.InnerDictionary[QDKeys.QDKEYBACKUP];
                                memento.InnerDictionary[QDKeys.MEMENTO_NODEKEY] = item.ClHzItem.NodeKey;
                                memento.InnerDictionary["NodeKey"] = item.ClHzItem.NodeKey;
                                memento.InnerDictionary["buildKey"] = memento.InnerDictionary["BuildKey"];
                                memento.InnerDictionary["qdkeyFormActive"] = memento.InnerDictionary["BuildKeyFormActive"];

                                this.workspace.ApplyDeAction(memento, InvokeDataActionKind.Update);
                                QDCommon.AddAccountDataKnotFromMemento(memento, "Build");
                                QDCommon.AddAccountDataKnotFromMemento(memento, "Build2");
                                #endregion

                                //更新施工级
                                memento = item.DwZyClSbItem.Memento();
                                memento.InternalContain("ClHzItem_KZJHJ");
                                double clhz_kzjhj;
                                if (double.TryParse(memento["ClHzItem_KZJHJ"].ToString(), out clhz_kzjhj))
                                {
                                    memento.InnerDictionary["ClHzItem_KZJHJ"] = item.ClHzItem.KZJHJ;
                                }
                                memento.InnerDictionary[QDKeys.MEMENTO_NODEKEY] = item.ExcelItem.NodeKey;
                                this.workspace.DocumentService.Update(memento);

                                memento.InnerDictionary[QDKeys.QDKEY] = memento.InnerDictionary[QDKeys.QDKEYBACKUP];
                                memento.InnerDictionary[QDKeys.MEMENTO_NODEKEY] = item.ExcelItem.NodeKey;
                                memento.InnerDictionary["NodeKey"] = item.ExcelItem.NodeKey;
                                memento.InnerDictionary["buildKey"] = memento.InnerDictionary["BuildKey"];
                                memento.InnerDictionary["qdkeyFormActive"] = memento.InnerDictionary["BuildKeyFormActive"];
                                this.workspace.ApplyDeAction(memento, InvokeDataActionKind.Add);


                                QDCommon.AddAccountDataKnotFromMemento(memento, "Build");
                                QDCommon.AddAccountDataKnotFromMemento(memento, "Build2");
                            }

                            #endregion
                        }

                    }
                }
                #endregion

                this.workspace.App.SetAppStatus("主材表更新完毕.....");



                // This recalculates the sibling catalogs under the active catalog's parent, taken
                // as a summary item.
                BaseDocumentExpansionView.CalculateDataBySiblingGcCatalogs(workspace, ActiveCatalog.Parent as GcDwgcHZItem);


            }));
            updateSaveExHtz.IsBackground = true;
            updateSaveExHtz.Start();
            #endregion


            // These steps run straight after Start, without waiting for the background work to
            // finish.
            this.workspace.App.SetAppStatus("更新菜单.....");
            // The active view is closed only when it is a spreadsheet control.
            if (this.workspace.ActivePane.ViewControl is CxSpreadsheetControl)
            {
                this.workspace.CloseWorkspaceView(this.workspace.ActivePane.ViewControl);
            }
            RaldaZa.VipsSoftCommon.InvokeService.CallCommand("evtarex2017版.导出.表格解析.汇总主材设备");
        }

        #region 动态更新清单
        /// <summary>
        /// This handler pushes design-estimate model updates for every linked root file. The kind
        /// argument applies to the item and model mementos; the first action always uses Update.
        /// </summary>
        public static void AfterApplyDeAction(IDocumentWorkspace workspace, XmItem xmItem, InvokeDataActionKind kind = InvokeDataActionKind.Add, bool isOnlyApplyLastestClxxj = false)
        {
            foreach (FileEntity fileEntity in workspace.Document.GetLinkedFileEntities<RootFileEntity>())
            {
                GcdwgcIndex index = fileEntity.ResolveDocument("单位工程") as GcdwgcIndex;
                // The document must be loaded before its ClassID is set. ToArray forces the query
                // to run before ReleaseDocument.
                index.LoadDocument();
                index.Document.ClassID = QDKeys.MEMENTO_DATAACCESSKIND_LISTINTREE;
                IMemento mememto = MementoConvert.Convert(index, workspace.Document, DataAccessKinds.LoadChildCatalogs, fileEntity.ID);
                GcDwgc[] gcDwgcs = workspace.DocumentService.Select(mememto).Cast<GcDwgc>().ToArray();
                index.ReleaseDocument();
                foreach (GcDwgc gcDwgc in gcDwgcs)
                {
                    foreach (IKey key in workspace.DocumentService.Select(new MementoSelector(
                        DataAccessKinds.List, "GcdwgcYCModel", "Scope", gcDwgc.Scope)))
                    {
                        GcdwgcYCModel gcdwgcYCModel = key as GcdwgcYCModel;
                        // The model's ID is reset and it gets a new project scope before Update.
                        gcdwgcYCModel.ID = 0;
                        gcdwgcYCModel.Scope = workspace.Document.MakeScope();
                        workspace.DocumentService.Update(gcdwgcYCModel);

                        #region 设计概算数据更新
                        IMemento memento = gcdwgcYCModel.Memento();
                        memento.InnerDictionary[QDKeys.QDKEY] = memento.InnerDictionary[QDKeys.QDKEYBACKUP];
                        memento.InnerDictionary[QDKeys.MEMENTO_NODEKEY] = gcdwgcYCModel.NodeKey;
                        memento.InnerDictionary["NodeKey"] = gcdwgcYCModel.NodeKey;
                        memento.InnerDictionary["buildKey"] = memento.InnerDictionary["BuildKey"];
                        memento.InnerDictionary["qdkeyFormActive"] = memento.InnerDictionary["YCModelKeyFormActive"];

                        workspace.ApplyDeAction(memento, InvokeDataActionKind.Update);
                        // This takes the most recent AddObjectsAction in the data view, whatever
                        // produced it, and is null when there is none.
                        DataAction dataAction = VipSoftEnvironment.DataView.DataActions.OfType<AddObjectsAction>().LastOrDefault();
                        if (dataAction != null)
                        {
                            dataAction.Catalogs.AddRange(workspace.Document.Catalogs.OfType<GcDwgcHZItem>().ToArray());

                            dataAction.Catalogs.AddRange(workspace.Document.Catalogs.OfType<tempDwzycl>().ToArray());

                        }
                        //记忆值的刷新
                        memento = xmItem.Memento();
                        memento.QDKey = xmItem.MementoKey;
                        // The memento's node key comes from the model, while "NodeKey" is the
                        // item's own.
                        memento.InnerDictionary[QDKeys.MEMENTO_NODEKEY] = gcdwgcYCModel.NodeKey;
                        memento.InnerDictionary["NodeKey"] = xmItem.NodeKey;
                        memento.InnerDictionary["buildKey"] = memento.InnerDictionary["BuildKey"];
                        memento.InnerDictionary["qdkeyFormActive"] = memento.InnerDictionary["YCModelKeyFormActive"];
                        workspace.ApplyDeAction(memento, kind);

                        QDCommon.AddAccountDataKnotFromMemento(memento, "Build");

                        memento = MementoConvert.Convert(gcdwgcYCModel, workspace.Document, DataAccessKinds.List, fileEntity.ID);
                        memento.QDKey = gcdwgcYCModel.MementoKey;
                        memento.InnerDictionary[QDKeys.MEMENTO_NODEKEY] = gcdwgcYCModel.NodeKey;
                        memento.InnerDictionary["NodeKey"] = gcdwgcYCModel.NodeKey;
                        memento.InnerDictionary["buildKey"] = memento.InnerDictionary["BuildKey"];
                        memento.InnerDictionary["qdkeyFormActive"] = memento.InnerDictionary["YCModelKeyFormActive"];

                        workspace.ApplyDeAction(memento, kind);

                        QDCommon.AddAccountDataKnotFromMemento(memento, "Build");

                        #endregion
                    }

                }
                // Parent data is updated once per file, through its first unit project, and only
                // when there is one.
                if (gcDwgcs.Length > 0)
                {
                    gcDwgcs[0].UpdateParentData();
                }
            }
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 (Fill) is added before the docked Top and Left panels. Its position in the
        /// z-order makes it take only the space they leave.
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
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 1;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 2;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 3;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 4;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 5;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 6;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 7;
            // 
            // treeListColumn12
            // 
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 8;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Name = "treeListColumn6";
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
            /// The summary item is where the refreshed quantity and unit price are pushed on
            /// confirm.
            /// </summary>
            public ClHzItem ClHzItem { get => clHzItem; set => clHzItem = value; }
            /// <summary>
            /// When true, confirming deletes the stored record and uses the Excel data.
            /// </summary>
            public bool IsMatch { get => isMatch; set => isMatch = value; }
            public string Index { get => index; set => index = value; }

            private DwZyClSbItem excelItem;

            private ClHzItem clHzItem;

            private bool isMatch = false;

            private string index;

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
