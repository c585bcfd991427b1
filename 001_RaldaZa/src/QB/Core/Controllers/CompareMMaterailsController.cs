/*
 * Runs the main-materials comparison evaluation and builds its exported report. Initialize keeps
 * the root and data models, which Run needs. Run opens the compare window, registers this
 * controller, makes the materials model read-only, posts and loads the materials, wires the
 * commands, and shows the pass or fail status. Reappraisal asks the compare model to re-evaluate
 * before it refreshes the status. Show copies per-bidder values from every set row's data into the
 * row. GetReport puts header and bidder rows in front of each materials row and that row's
 * children.
 */
using QB.Core.Controllers.Reporting;
using QB.Core.DataModels;
using QB.Core.Evaluations;
using QB.Core.Services;
using QB.Fx.Applications;
using QB.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using ObjectsComparer;

namespace QB.Core.Controllers
{
    [Export(typeof(IEvaluationController))]
    [Export(typeof(IReportService))]
    [ExportMetadata("Key", "96BBFE4B-3FFE-4DBB-AB0D-1FC43582390F")]
    public partial class CompareMMaterailsController : MajorMaterialEvaluation, IReportService
    {

        /// <summary>
        /// SelectionPropertyChanged 事件
        /// </summary>

        public event System.ComponentModel.PropertyChangedEventHandler SelectionPropertyChanged;

        #region 命令

        /// <summary>
        /// Assigned in Run; invoking it re-evaluates through the compare model and then refreshes
        /// the status.
        /// </summary>
        public ICommand Reappraisalcommand { get; set; }

        public ICommand Escapecommand { get; set; }

        #endregion

        #region 公开变量


        /// <summary>
        /// Returns ViewCompareMMaterail, not the treeviewModel that the rest of this class reads
        /// and updates.
        /// </summary>
        public override object ViewModel { get { return ViewCompareMMaterail; } }

        #endregion

        /// <summary>
        /// Set by Initialize; Run reads MainMMaterailsModel from it.
        /// </summary>
        private DataModels.DataModels dataModels;
        private DocumentRoot root;

        /// <summary>
        /// The base runs first; the cast throws InvalidCastException if GetAllModels returns a
        /// different type.
        /// </summary>
        public override void Initialize(Model.DocumentRoot root)
        {
            base.Initialize(root);
            this.root = root;
            this.dataModels = (DataModels.DataModels)root.Application.GetAllModels();
        }

        public override void Run()
        {
            // The window is shown and this controller is attached before anything is posted or
            // loaded.
            Shell.Documents.ShowCompareModelWindow();
            Shell.Documents.ActiveCompareModel.CompareController = this;

            var materials = dataModels.MainMMaterailsModel.GetAll();

            ///设置提交状态
            var editable = false;
            
            // The materials model is set to not editable before the materials are posted and
            // loaded.
            dataModels.MainMMaterailsModel.SetEditable(editable);


            //清空状态列数据
            treeviewModel.UpdateState("");
            ///Post
            Shell.Documents.CompareModelVM.BidderInfos = null;
            // Posting follows clearing the bidder infos, and loading follows posting.
            Shell.Documents.CompareModelVM.PostMaterail();
            Shell.Documents.CompareModelVM.LoadMaterailCompare(materials);

            ///初始化评审命令
            Reappraisalcommand = new DelegateCommand(Reappraisal);
            // Escape is wired on the tree view model's Escapecommand, not on this class's
            // property.
            treeviewModel.Escapecommand = new DelegateCommand(Escape);

            // Runs last, so the status reflects the post result of this run.
            UpdateStateCommand();
        }
        /// <summary>
        /// The compare model re-evaluates first, so the status then reads the updated PostResult.
        /// </summary>
        public void Reappraisal()
        {
            Shell.Documents.ActiveCompareModel.Reappraisal();
            UpdateStateCommand();
        }
        /// <summary>
        /// This overload matches the PropertyChangedEventHandler signature, so it can be attached
        /// as a handler; its sender and arguments are ignored.
        /// </summary>
        public void Reappraisal(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Shell.Documents.ActiveCompareModel.Reappraisal();
            UpdateStateCommand();
        }

        /// <summary>
        /// Clears the status column, then lets the compare model reset its values.
        /// </summary>
        public void Escape()
        {
            treeviewModel.UpdateState("");
            Shell.Documents.ActiveCompareModel.EscapeValue();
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
            // PostResult is a bool: true shows the pass text and false shows the fail text.
            var pass = Shell.Documents.ActiveCompareModel.PostResult;

            if (pass)
            {
                treeviewModel.UpdateState(QB.Resources.Properties.Resources.ResponseMarkResultPass);
                return;
            }
            else if (!pass) {
                treeviewModel.UpdateState(QB.Resources.Properties.Resources.ResponseMarkResuFail);
            }


        }

        /// <summary>
        /// Shutdown
        /// </summary>
        public override void Shutdown()
        {
            // Closes the compare tree window without clearing the status column.
            Shell.Documents.CloseCompareModelTreev();
        }

        public override object Show()
        {
            // Rows are refreshed from their data before the list is returned.
            GetResult();

            var listResult = treeviewModel.GetDataList();

            return listResult;
        }

        /// <summary>
        /// Unlike the items controller, every IsSetting row is filled, with no further flag on its
        /// data.
        /// </summary>
        private void GetResult()
        {

            var doc = Shell.Documents.ActiveDocument;
            var bidders = doc.Root.Project.Bidders;
            foreach (var i in treeviewModel.GetDataList())
            {

                if (!i.IsSetting)
                {
                    continue;
                }

                // The cast throws if a set row carries data other than MMaterails.
                MMaterails mmitems = (MMaterails)i.DataSetting;

                // For bidder index j, rowValue(j+1) is copied to bidder(j+1)Value, and 0 becomes
                // an empty string. With 2 bidders only rowValue1 and rowValue2 are read.
                for (int j = 0; j < bidders.Count; j++)
                {
                    var value = (int)mmitems.GetType().GetProperty("rowValue" + (j + 1)).GetValue(mmitems, null);
                    var str = value == 0 ? "" : value.ToString();
                    i.GetType().GetProperty("bidder" + (j + 1) + "Value").SetValue(i, str, null);
                }

            }
        }

        /// <summary>
        /// 导出设置
        /// </summary>
        /// <returns></returns>
        public override object GetReport()
        {

            List<ReportItem> gridcellCollection = new List<ReportItem>();
            var doc = Shell.Documents.ActiveCompareModel.Doc;
            var rowCollection = treeviewModel.GetDataList();

            // 导出的报表都是主项
            foreach (var i in rowCollection)
            {
                // Every row holding MMaterails starts a block, whatever its IsSetting flag. The
                // whole list is then rescanned, and every row whose ParentId equals that item's Id
                // is added after it.
                if (i != null && i.DataSetting is MMaterails)
                {
                    MMaterails materails = (MMaterails)i.DataSetting;
                    gridcellCollection.Add(CreateReportItem(i, doc, materails));

                    //添加分部分项细目
                    var rowCollection1 = treeviewModel.GetDataList();
                    foreach (var j in rowCollection1)
                    {
                        if (j != null && j is GridcellModel && j.DataSetting is MMaterails &&
                            ((MMaterails)j.DataSetting).ParentId == ((MMaterails)i.DataSetting).Id)
                        {
                            MMaterails materailsitems = (MMaterails)j.DataSetting;
                            gridcellCollection.Add(CreateReportItem(j, doc, materailsitems));
                        }
                    }


                }
            }

            List<ReportItem> crps = new List<ReportItem>();

            // Three header rows: the column titles, then two rows of empty strings.
            for (int i = 0; i < 3; i++)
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

            // Bidders are ordered by Number. Because i is decremented after each removal, the
            // index stays at 0 and each pass names the first remaining bidder, until the list is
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
                    // IsDelete is cleared on the bidder object; only the local ordered list loses
                    // the entry.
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


            // Header and bidder rows go ahead of all materials rows.
            gridcellCollection.InsertRange(0, crps);

            return gridcellCollection;
        }

        /// <summary>
        /// Builds one report row from a grid row and its materials data. Parent nodes in the tree
        /// leave columns 4 to 10 empty.
        /// </summary>
        private ReportItem CreateReportItem(GridcellModel i, CompareDocument doc, MMaterails materails)
        {
            var tree = treeviewModel.Tree.GetDataRecordByNode(i);
            // Levels 1, 2 and 3 give that digit, and any other level gives "4"; no tree record
            // gives an empty string.
            var reportprint = tree == null ? "" : tree.Level * 1 == 1 ? "1" : tree.Level * 1 == 2 ? "2" : tree.Level * 1 == 3 ? "3" : "4";

            var reportCol2 = "";
            var reportCol3 = i.Name;

            var tree2 = treeviewModel.Tree.GetNodeByDataRecord(materails);

            // Blanked only when the node is found and has children; a leaf or an unfound item
            // shows its code.
            var reportCol4 = tree2 != null && tree2.HasChildren ? "" : materails.Code;
            var reportCol5 = tree2 != null && tree2.HasChildren ? "" : materails.Unit;
            var reportCol6 = tree2 != null && tree2.HasChildren ? "" : materails.Number == null ? "" : materails.Number.ToString();
            var reportCol7 = tree2 != null && tree2.HasChildren ? "" : materails.BySelfDecValue == null ? materails.BySelfDecValue == "" ? "" : materails.BySelfDecValue : "自主填报";
            // The property name comes from the project's BidderNumber, so BidderNumber 3 reads
            // bidder3BasisText and bidder3RowValue; a null value is written as an empty string.
            var reportCol8 = tree2 != null && tree2.HasChildren ? "" : materails.GetType().GetProperty("bidder" + doc.Root.Project.BidderNumber.ToString() + "BasisText").GetValue(materails, null) == null ? "" :
               materails.GetType().GetProperty("bidder" + doc.Root.Project.BidderNumber.ToString() + "BasisText").GetValue(materails, null).ToString();
            var reportCol9 = tree2 != null && tree2.HasChildren ? "" : materails.GetType().GetProperty("bidder" + doc.Root.Project.BidderNumber.ToString() + "RowValue").GetValue(materails, null) == null ? "" :
                materails.GetType().GetProperty("bidder" + doc.Root.Project.BidderNumber.ToString() + "RowValue").GetValue(materails, null).ToString();
            var reportCol10 = tree2 != null && tree2.HasChildren ? "" : i.Remark == null ? "" : i.Remark;

            ReportItem reportItem = new ReportItem();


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
