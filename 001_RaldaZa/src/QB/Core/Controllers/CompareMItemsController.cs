/*
 * Runs the major-items comparison evaluation and builds its exported report. Initialize keeps the
 * document root and the application's data models, so it must run before Run, which reads the
 * major items from them. Run opens the compare window, registers this controller with it, posts
 * and loads the items, wires the reappraisal and escape commands, and sets the status column from
 * the compare model's post result. Show first copies per-bidder values from each set item into its
 * grid row, then returns the rows. GetReport puts header and bidder rows in front of each set item
 * and that item's children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using QB.Core.Controllers.Reporting;
using QB.Core.DataModels;
using QB.Core.Evaluations;
using QB.Core.Services;
using QB.Fx.Applications;
using QB.Model;
using ObjectsComparer;

namespace QB.Core.Controllers
{
    [Export(typeof(IEvaluationController))]
    [Export(typeof(IReportService))]
    [ExportMetadata("Key", "F3C30E86-1660-40B5-AAC4-34E2848680D4")]
    public partial class CompareMItemsController : MajorItemEvaluation, IReportService
    {
        #region 命令

        /// <summary>
        /// Assigned in Run; invoking it only refreshes the status column from the current post
        /// result.
        /// </summary>
        public ICommand Reappraisalcommand { get; set; }

        public ICommand Escapecommand { get; set; }

        #endregion

        #region 公开变量
        /// <summary>
        /// The tree grid model that Run, Show, GetReport and the commands all read and update.
        /// </summary>
        public override object ViewModel
        {
            get
            {
                return treeviewModel;
            }
        }

        #endregion

        /// <summary>
        /// Set by Initialize; Run reads MajorItemsModel from it, so Run must not come before
        /// Initialize.
        /// </summary>
        private DataModels.DataModels dataModels;
        private Model.DocumentRoot root;

        /// <summary>
        /// The base runs first, then the root and models are kept; the cast throws
        /// InvalidCastException if GetAllModels returns a different type.
        /// </summary>
        public override void Initialize(Model.DocumentRoot root)
        {
            base.Initialize(root);
            this.root = root;
            this.dataModels = (DataModels.DataModels)root.Application.GetAllModels();
        }


        public override void Run()
        {

            // The window is shown before ActiveCompareModel is used, and this controller is
            // attached to it before anything is posted or loaded.
            Shell.Documents.ShowCompareModelWindow();
            Shell.Documents.ActiveCompareModel.CompareController = this;

            var mmitems = dataModels.MajorItemsModel.GetAll();

            //清空状态列数据
            treeviewModel.UpdateState("");
            // Bidder infos are cleared before PostItem and LoadItemCompare run, so the load does
            // not start from bidder data left by an earlier run.
            Shell.Documents.CompareModelVM.BidderInfos = null;
            ///post
            Shell.Documents.CompareModelVM.PostItem();

            ///载入数据
            Shell.Documents.CompareModelVM.LoadItemCompare(mmitems);

            ///评审
            Reappraisalcommand = new DelegateCommand(Reappraisal);
            // Escape is wired on the tree view model's own Escapecommand, not on this class's
            // property.
            treeviewModel.Escapecommand = new DelegateCommand(Escape);
            // Runs last, after posting and loading, so the status reflects the post result of this
            // run.
            UpdateStateCommand();

        }


        /// <summary>
        /// Recomputes nothing itself; it only re-reads PostResult into the status column.
        /// </summary>
        private void Reappraisal()
        {
            UpdateStateCommand();
        }

        /// <summary>
        /// 评审结果
        /// </summary>
        public ValidationResult ValidationResult { get; }

        /// <summary>
        /// 状态栏
        /// </summary>
        private void UpdateStateCommand()
        {
            // PostResult is a bool, so the two branches cover every case: true shows the pass text
            // and false shows the fail text.
            var pass = Shell.Documents.ActiveCompareModel.PostResult;

            if (pass)
            {
                treeviewModel.UpdateState(QB.Resources.Properties.Resources.ResponseMarkResultPass);
                return;
            }
            else if (!pass)
            {
                treeviewModel.UpdateState(QB.Resources.Properties.Resources.ResponseMarkResuFail);
            }
        }

        /// <summary>
        /// Escape
        /// </summary>
        private void Escape()
        {
            // The status column is cleared first, then the compare model resets its values.
            treeviewModel.UpdateState("");
            Shell.Documents.ActiveCompareModel.EscapeValue();
        }

        /// <summary>
        /// Clears the status column and closes the compare tree window opened by Run.
        /// </summary>
        public override void Shutdown()
        {
            treeviewModel.UpdateState("");
            Shell.Documents.CloseCompareModelTreev();
        }

        public override object Show()
        {
            // Rows are refreshed from their data before the list is returned, so callers see
            // current bidder values.
            GetResult();

            var listResult = treeviewModel.GetDataList();

            return listResult;
        }

        private void GetResult()
        {
            var doc = Shell.Documents.ActiveDocument;
            var bidders = doc.Root.Project.Bidders;

            // A row is filled only when it is flagged IsSetting and its Mmitems also has Setting
            // true; other rows keep their values.
            foreach (var i in treeviewModel.GetDataList())
            {
                if (!i.IsSetting)
                {
                    continue;
                }

                // The cast throws if a set row carries data other than Mmitems.
                Mmitems mmitems = (Mmitems)i.DataSetting;

                if (mmitems.Setting)
                {
                    // For bidder index j the value is read from rowValue(j+1) and written to
                    // bidder(j+1)Value. With 3 bidders, rowValue1..3 go to bidder1Value..3, and a
                    // 0 is written as an empty string. The property must exist and hold an int, or
                    // the read throws.
                    for (int j = 0; j < bidders.Count; j++)
                    {
                        var value = (int)mmitems.GetType().GetProperty("rowValue" + (j + 1)).GetValue(mmitems, null);
                        var str = value == 0 ? "" : value.ToString();
                        i.GetType().GetProperty("bidder" + (j + 1) + "Value").SetValue(i, str, null);
                    }
                }

            }
        }

        public override object GetReport()
        {

            List<ReportItem> gridcellCollection = new List<ReportItem>();
            var doc = Shell.Documents.ActiveCompareModel.Doc;
            var rowCollection = treeviewModel.GetDataList();

            // 导出的报表都是主项
            foreach (var i in rowCollection)
            {

                // Only set rows holding Mmitems start a block. The whole list is then rescanned,
                // and every row whose ParentId equals that item's Id follows it in list order.
                if (i != null && i.DataSetting is Mmitems && i.IsSetting == true)
                {
                    var materails = (Mmitems)i.DataSetting;


                    gridcellCollection.Add(CreateReportItem(i, doc, materails));

                    //添加分部分项细目
                    var rowCollection1 = treeviewModel.GetDataList();
                    foreach (var j in rowCollection1)
                    {
                        if (j != null && j is GridcellModel && j.DataSetting is Mmitems &&
                            ((Mmitems)j.DataSetting).ParentId == ((Mmitems)i.DataSetting).Id)
                        {
                            var materailsitems = (Mmitems)j.DataSetting;
                            gridcellCollection.Add(CreateReportItem(j, doc, materailsitems));
                        }
                    }
                }
            }

            //添加标头
            List<ReportItem> crps = new List<ReportItem>();

            // Four header rows: the column titles, then a row of empty strings, then two rows
            // whose columns are left unset.
            for (int i = 0; i < 4; i++)
            {
                ReportItem reportItem = new ReportItem();

                if (i == 0)
                {
                    reportItem.Column1 = "";
                    reportItem.Column2 = "序号";
                    reportItem.Column3 = "投标人";
                    reportItem.Column4 = "总价(元)";
                    reportItem.Column5 = "备注";


                    reportItem.RowType = 3;
                    reportItem.WriteColWidth = 3.7m;
                    crps.Add(reportItem);
                    continue;
                }

                if (i == 1)
                {
                    ///重新赋值
                    reportItem.Column1 = "";
                    reportItem.Column2 = "";
                    reportItem.Column3 = "";
                    reportItem.Column4 = "";
                    reportItem.Column5 = "";


                    reportItem.RowType = 3;
                    reportItem.WriteColWidth = 3.7m;
                    crps.Add(reportItem);
                    continue;
                }


                if (i == 2 || i == 3)
                {
                    reportItem.RowType = 3;
                    reportItem.WriteColWidth = 3.7m;
                    crps.Add(reportItem);
                    continue;

                }
            }

            // Bidders are ordered by Number. Because i is decremented after each removal, the loop
            // index stays at 0 and every pass takes the first remaining bidder. Bidders numbered
            // 3, 1, 2 therefore give name rows for 1, 2 and 3, and the loop ends when the list is
            // empty.
            var mmitemsBidder = doc.Root.Project.Bidders.OrderBy(x => x.Number).ToList();
            ///创建投标人
            for (int i = 0; i < mmitemsBidder.Count(); i++)
            {
                if (i <= 2)
                {
                    ReportItem reportItem = new ReportItem();

                    ///重新赋值
                    reportItem.Column1 = "";
                    reportItem.Column2 = "";
                    reportItem.Column3 = mmitemsBidder.First().Name;
                    reportItem.Column4 = "";
                    reportItem.Column5 = "";


                    reportItem.RowType = 3;
                    reportItem.WriteColWidth = 3.7m;
                    crps.Add(reportItem);
                    // IsDelete is cleared on the bidder object before it is dropped from the local
                    // list; the project's own bidder collection is not changed.
                    mmitemsBidder.First().IsDelete = false;
                    mmitemsBidder.RemoveAt(0);
                    i--;
                    continue;

                }
                if (i > 2)
                {

                    ReportItem reportItem = new ReportItem();

                    ///重新赋值
                    reportItem.Column1 = "";
                    reportItem.Column2 = "";
                    reportItem.Column3 = "";
                    reportItem.Column4 = "";
                    reportItem.Column5 = "";
                    mmitemsBidder.Last().IsDelete = false;
                    mmitemsBidder.RemoveAt(mmitemsBidder.Count() - 1);

                    reportItem.RowType = 3;
                    reportItem.WriteColWidth = 3.7m;
                    crps.Add(reportItem);
                    i--;
                    continue;
                }
            }

            // Header and bidder rows go ahead of all item rows.
            gridcellCollection.InsertRange(0, crps);


            return gridcellCollection;
        }

        /// <summary>
        /// Builds one report row: column 1 is the tree level, column 3 is the row name, and columns
        /// 4 to 10 come from the item and row. Parent nodes leave columns 4 to 10 empty.
        /// </summary>
        private ReportItem CreateReportItem(GridcellModel i, CompareDocument doc, Mmitems mmitems)
        {
            var itemm = mmitems;

            var tree = treeviewModel.Tree.GetDataRecordByNode(i);
            // Levels 1, 2 and 3 give the same digit, and any other level gives "4"; a row with no
            // tree record gets an empty string.
            var reportprint = tree == null ? "" : tree.Level * 1 == 1 ? "1" : tree.Level * 1 == 2 ? "2" : tree.Level * 1 == 3 ? "3" : "4";

            var reportCol2 = "";
            var reportCol3 = i.Name;

            var reportItem = new ReportItem();
            var tree2 = treeviewModel.Tree.GetNodeByDataRecord(itemm);

            // Only nodes found in the tree with children are blanked. A leaf, or an item with no
            // node, shows its code, unit and number.
            var reportCol4 = tree2 != null && tree2.HasChildren ? "" : itemm.Code;
            var reportCol5 = tree2 != null && tree2.HasChildren ? "" : itemm.Unit;
            var reportCol6 = tree2 != null && tree2.HasChildren ? "" : itemm.Number == null ? "" : itemm.Number.ToString();
            var reportCol7 = tree2 != null && tree2.HasChildren ? "" : itemm.BySelfDecValue == null ? itemm.BySelfDecValue == "" ? "" : itemm.BySelfDecValue : "自主填报";
            // The property name is built from the project's BidderNumber. BidderNumber 2 reads
            // bidder2BasisText here and bidder2RowValue in the next column; a null value is
            // written as an empty string.
            var reportCol8 = tree2 != null && tree2.HasChildren ? "" : itemm.GetType().GetProperty("bidder" + doc.Root.Project.BidderNumber.ToString() + "BasisText").GetValue(itemm, null) == null ? "" :
                itemm.GetType().GetProperty("bidder" + doc.Root.Project.BidderNumber.ToString() + "BasisText").GetValue(itemm, null).ToString();
            var reportCol9 = tree2 != null && tree2.HasChildren ? "" : itemm.GetType().GetProperty("bidder" + doc.Root.Project.BidderNumber.ToString() + "RowValue").GetValue(itemm, null) == null ? "" :
                itemm.GetType().GetProperty("bidder" + doc.Root.Project.BidderNumber.ToString() + "RowValue").GetValue(itemm, null).ToString();
            var reportCol10 = tree2 != null && tree2.HasChildren ? "" : i.Remark == null ? "" : i.Remark;


            reportItem.Column1 = reportprint;
            reportItem.Column2 = reportCol2;
            reportItem.Column3 = reportCol3;
            reportItem.Column4 = reportCol4;
            reportItem.Column5 = reportCol5;

            reportItem.Column6 = reportCol6;
            reportItem.Column7 = reportCol7;
            reportItem.Column8 = reportCol8;
            reportItem.Column9 = reportCol9;
            reportItem.Column10 = reportCol10;

            reportItem.RowType = 3;
            reportItem.WriteColWidth = 3.7m;
            return reportItem;
        }


    }
}
