/*
 * Compares bidders' bill-of-quantities items and turns the outcome into validation messages, a
 * detail window and a printable worksheet. Run, GetResult and Reappraisal each rebuild the
 * comparison input from _root through GetInitCompareData and pass it to WorkingCompareAction.
 * Initialize makes every view-model change re-run ReportCommand. GetResults reads BidderResults,
 * QdComparerResults and SelectedGroup from the shared view model, so it reflects the most recent
 * comparison. GetReport runs a comparison first if there is no ImportWorkbook yet, then formats a
 * sheet of that workbook for A4 printing.
 */
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Input;
using QB.Core.DataModels;
using QB.Core.ViewModels;
using Microsoft.Win32;
using QB.Core.Evaluations;
using QB.Core.Helpers;
using QB.Core.DataModels;
using QB.Core.Services;
using Model = QB.Model;
using QB.Core.Controllers.Reporting;
using System.Windows;
using QB.Core.Views;

namespace QB.Core.Controllers
{
    [Export(typeof(IEvaluationController))]
    [Export(typeof(IReportService))]
    [ExportMetadata("Key", "210BB36B-D0CB-4A48-8F6C-CF9D1C4DCE8F")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CompareQDController : CompareQdEvaluation
    {
        /// <summary>
        /// 清单审查视图模型
        /// </summary>
        public override object ViewModel
        {
            get
            {
                return _compareQDViewModel;
            }
        }

        /// <summary>
        /// 清单审查视图模型事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _compareQDViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The controller itself is passed as the command parameter, and the report is re-run
            // for any property change.
            ReportCommand.Execute(this);
        }

        /// <summary>
        /// 错误打印
        /// </summary>
        public override IEnumerable<ValidationResult> GetResults()
        {
            // Both inputs fall back to empty lists when no comparison has been run, so the first
            // and default cases work without results.
            var bidders = (_compareQDViewModel.BidderResults != null) ? _compareQDViewModel.BidderResults.Select(item => item.Bidder).ToList() : new List<Model.Bidder>();

            var compareResult = (_compareQDViewModel.QdComparerResults != null) ? _compareQDViewModel.QdComparerResults.Detail.Select(item => item.Item).ToList() : new List<QdItemCompareResult>();

            // SelectedGroup picks the mode: the two named groups are special cases, and any other
            // value is treated as a bidder credential.
            switch (_compareQDViewModel.SelectedGroup)
            {

                case "所有标段共有项目":

                    {
                        // Surplus and missing prices are reported only when their ItemState is
                        // "负浮动", "正浮动" or "浮动".
                        var voidElements = bidders.SelectMany(item => item.Prices.VoidPrices).Where(item => item.ItemState == "负浮动" || item.ItemState == "正浮动" || item.ItemState == "浮动").ToList();

                        var moreElements = bidders.SelectMany(item => item.Prices.MorePrices).Where(item => item.ItemState == "负浮动" || item.ItemState == "正浮动" || item.ItemState == "浮动").ToList();

                        var floatElements = compareResult.Where(item => item.Type == "浮动" || item.Type == "同值不同名").ToList();

                        // Every bidder price whose path is among the floating compare results gets
                        // State set to true. This runs eagerly, before the deferred query below
                        // reads State, and the flags are not cleared here.
                        foreach (var floatElement in bidders.SelectMany(bidder => bidder.Prices.Prices.Where(item => floatElements.Any(fitem => fitem.Path == item.Item.Path))))
                        {
                            floatElement.State = true;
                        }

                        var errors = voidElements.Select(item => item.GetValidation("报价方多余的清单项目")).Concat(moreElements.Select(item => item.GetValidation("报价方缺少的清单项目"))).Concat((floatElements.Select(item => new ValidationResult("浮动的清单项目:" + item.Path))));

                        // Only flagged prices whose Original differs from TotalPrice are added as
                        // amount-mismatch messages.
                        return errors.Concat(from i in bidders.SelectMany(item => item.Prices.Prices)
                                             where i.State == true
                                             where i.Original != i.TotalPrice
                                             select new ValidationResult("清单金额与单价×工程量不等：" + i.Item.Path));

                    }
                case "遍溢":
                    {
                        var moreResult = new List<ValidationResult>();
                        // Unlike the other cases, this case reads QdComparerResults and
                        // BidderResults directly, so both must be set. For each detail of the
                        // listed types, the bidders whose GetDesc for that identity is empty are
                        // joined with "、" into one message.
                        foreach (var r in _compareQDViewModel.QdComparerResults.Detail.Where(i => i.Type == QdItemCompareResultType.BianYi ||
                                                                                                  i.Type == QdItemCompareResultType.YiChang ||
                                                                                                  i.Type == QdItemCompareResultType.DengJiaBuTong ||
                                                                                                  i.Type == QdItemCompareResultType.XXYiZhi ||
                                                                                                  i.Type == QdItemCompareResultType.YouSuanBianYi))
                        {
                            var target = _compareQDViewModel.BidderResults.Where(i => i.GetDesc(r.Identity) == "").ToList();
                            if (target.Count > 0)
                                moreResult.Add(new ValidationResult() { Code = r.Item.Path, Message = string.Format("{0}：{1}", target.Select(i => i.Bidder.Name).ToArray().ToConcatString("、"), r.Type) });
                        }
                        // In this group, surplus and missing prices are reported only in the "负浮动"
                        // state.
                        var voidError = from i in bidders.SelectMany(item => item.Prices.VoidPrices)
                                        where i.ItemState == "负浮动"
                                        select new ValidationResult("报价方多余的清单项目：" + i.Identity);

                        var moreError = from i in bidders.SelectMany(item => item.Prices.MorePrices)
                                        where i.ItemState == "负浮动"
                                        select new ValidationResult("报价方缺少的清单项目：" + i.Identity);

                        return voidError.Concat(moreError).Concat(moreResult);
                    }

                default:
                    {
                        List<ValidationResult> errors = new List<ValidationResult>();
                        // SelectedGroup is matched against bidder credentials here, and the paths
                        // collected are those of that bidder's prices whose Original differs from
                        // TotalPrice.
                        var errorPath = bidders.Where(bidder => bidder.Credential == _compareQDViewModel.SelectedGroup).SelectMany(bidder => bidder.Prices.Prices.Where(item => item.Original != item.TotalPrice)).ToList().Select(item => item.Item.Path);

                        // A mismatched path is reported only when it also appears among the
                        // compare results.
                        errors.AddRange(from p in compareResult
                                        where errorPath.Contains(p.Path)
                                        select new ValidationResult("清单金额与单价×工程量不等：" + p.Path));
                        // With no compare results at all, every mismatched price of that bidder is
                        // reported directly.
                        if (compareResult.Count == 0)
                        {
                            errors.AddRange(from item in bidders.Where(bidder => bidder.Credential == _compareQDViewModel.SelectedGroup).SelectMany(bidder => bidder.Prices.Prices.Where(item => item.Original != item.TotalPrice))
                                            select new ValidationResult("清单金额与单价×工程量不等：" + item.Item.Path));

                        }
                        return errors;
                    }
            }

        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="root"></param>
        public override void Initialize(Model.DocumentRoot root)
        {
            base.Initialize(root);

            // The handler is attached after base initialisation, so later changes to the view
            // model trigger reports.
            _compareQDViewModel.PropertyChanged += _compareQDViewModel_PropertyChanged;
        }

        /// <summary>
        /// 获取清单比较结果
        /// </summary>
        /// <param name="bcdmList"></param>
        private List<QdItemCompareResult> GetQCRList(List<BidderCompareDataModel> bcdmList)
        {
            // The method builds one result per item of the first TB document, with one entry per
            // peer credential, and then appends extra items through AddMoreItem.
            List<QdItemCompareResult> qcrlist = new List<DataModels.QdItemCompareResult>();

            List<BidderCompareDataModel> bcdm = SetEvaluationType(bcdmList);
            Model.Document firstCatalog = _root.TBDocuments.First();

            // ToDictionary requires the credentials to be unique.
            var peers = bcdm.ToDictionary(item => item.Credential, item => GetXmItems(item.Bidder.Document));


            var gcmcs = _root.Bidders.Select(i => i.Document.GCMC).Distinct().ToArray();
            // Prices and totals are copied only when fewer than two distinct GCMC values exist
            // among the bidders. For example, if every bidder shares one GCMC, the count is 1 and
            // prices are copied.
            var gcval = gcmcs.Length < 2;

            // This maps path to BH from the first document, and ToDictionary requires its paths to
            // be unique.
            var items1 = GetXmItems(firstCatalog).ToDictionary(item => item.Path, item => item.BH);

            foreach (var item1 in GetXmItems(firstCatalog))
            {
                var p = new QdItemCompareResult
                {
                    Identity = item1.MC,
                    Desc = item1.XMTZ,
                    Unit = item1.DW,
                    Path = item1.Path
                };

                foreach (var kvp in peers)
                {
                    // Every peer gets an entry even when it lacks the item; a missing item leaves
                    // the entry's fields at their defaults.
                    var bidder = p.AddBidder(kvp.Key);
                    var item2 = kvp.Value.FirstOrDefault(item => item.Path == item1.Path);
                    if (item2 != null)
                    {
                        bidder.Str = item2.MC;
                        bidder.Body = item2.XMTZ;

                        bidder.Quantity = item2.SL;

                        if (gcval)
                        {
                            bidder.Price = item2.DJ;

                            bidder.Total = item2.HJ;
                        }

                        var itemCode = string.Empty;

                        // Because item2.Path equals item1.Path, this lookup gives the first
                        // document's own BH for the item.
                        if (items1.TryGetValue(item2.Path, out itemCode))
                            bidder.Code = itemCode;
                    }

                }
                qcrlist.Add(p);
            }

            // Extra items are added using the unfiltered bcdmList, not the list returned by
            // SetEvaluationType.
            AddMoreItem(qcrlist, bcdmList);
            return qcrlist;
        }

        /// <summary>
        /// 工作
        /// </summary>
        public override void Run()
        {
            // Run, GetResult and Reappraisal share the same two steps and always start from fresh
            // data built from _root.
            List<BidderCompareDataModel> bcdmList = GetInitCompareData(this._root);
            WorkingCompareAction(bcdmList);
        }

        /// <summary>
        /// 清单审查获取结果集
        /// </summary>
        private void GetResult()
        {
            List<BidderCompareDataModel> bcdmList = GetInitCompareData(this._root);
            WorkingCompareAction(bcdmList);
        }

        /// <summary>
        /// 重新评审
        /// </summary>
        public void Reappraisal()
        {
            List<BidderCompareDataModel> bcdmList = GetInitCompareData(this._root);
            WorkingCompareAction(bcdmList);
        }

        /// <summary>
        /// 二维码验证
        /// </summary>
        public ValidationResult ValidationResult
        {
            get
            {
                // The certificate message is recomputed from _root on every read of the property.
                return new ValidationResult
                {
                    Code = "二维码",
                    Message = DataCertificate.Calculate(this._root)
                };
            }
        }

        /// <summary>
        /// 更新状态命令
        /// </summary>
        private void UpdateStateCommand()
        {
            // For each category, the code does the following. If exactly one bidder entry is
            // flagged, that flag is cleared and then every entry whose Price differs from Total is
            // flagged. Otherwise, such entries are flagged and any existing flags are kept. For
            // example, [true, false, false] with a mismatch only on the third entry becomes
            // [false, false, true].
            foreach (var category in _compareQDViewModel.QdComparerResults.Detail.Select(i => i.Item))
            {
                var items = category.BidderCompareResult;
                switch (items.Count(item => item.State == true))
                {
                    case 1:
                        foreach (var item in items.Where(item => item.State == true))
                            item.State = false;
                        foreach (var item in items.Where(item => item.Price != item.Total))
                            item.State = true;
                        break;
                    default:
                        foreach (var item in items.Where(item => item.Price != item.Total))
                            item.State = true;
                        break;
                }

                // Only when no entry still reads "待添加" do both GCVal and Identity take the most
                // frequent Str. In a tie, the group seen first wins, because OrderByDescending
                // keeps the original order among equal counts.
                if (items.All(item => item.Str != "待添加"))
                {
                    var mode = items.Select(item => item.Str).GroupBy(item => item).OrderByDescending(item => item.Count()).Select(item => item.Key).FirstOrDefault();
                    category.GCVal = mode;
                    category.Identity = mode;
                }
            }
        }


        /// <summary>
        /// 显示视图
        /// </summary>
        public override object Show()
        {
            // CheckData runs on the ribbon each time the view is shown.
            this._compareQDViewModel.Ribbon.CheckData();
            return _compareQDView;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public override void Shutdown()
        {

        }

        /// <summary>
        /// 打开详情
        /// </summary>
        /// <param name="bidder"></param>
        private void OpenDetails(object bidder)
        {
            // Any parameter that is not a BidderCompareDataModel is ignored.
            var data = bidder as BidderCompareDataModel;
            if (data == null)
                return;
            this.ShowDetails(data.Credential);
        }

        /// <summary>
        /// 显示详情
        /// </summary>
        /// <param name="param"></param>
        public void ShowDetails(object param)
        {
            // Any parameter that is not a string is ignored; a string is looked up as a bidder
            // credential.
            string credential = param as string;

            if (credential != null)
            {
                var bidder = _root.Bidders.FirstOrDefault(i => i.Credential == credential);

                QdBidderDetailWindow form = new QdBidderDetailWindow(bidder, _root, _compareQDViewModel.SelectedGroup);

                form.Panel1.Controls.Add(new QdBidderDetailView(form.BidderDetailViewModel));

                // The window is shown with the currently active WinForms form as its owner.
                form.Show(System.Windows.Forms.Form.ActiveForm);
            }
        }

        /// <summary>
        /// 获取报告
        /// </summary>
        public override object GetReport()
        {
            // No report is produced until a comparison has produced BidderResults.
            if (_compareQDViewModel.BidderResults == null)
                return null;

            // A comparison is run first so that ImportWorkbook exists before it is formatted.
            if (_compareQDViewModel.ImportWorkbook == null)
            {
                List<BidderCompareDataModel> bcdmList = GetInitCompareData(this._root);
                WorkingCompareAction(bcdmList);
            }

            var workbook = _compareQDViewModel.ImportWorkbook;
            var worksheet = workbook.AddWorksheet(_compareQDViewModel.SelectedGroup);
            // LastUsedIndex gives the index of the last used column and row, and these bound the
            // border loop below.
            var maxColumnIndex = worksheet.Columns.LastUsedIndex;
            var maxRowIndex = worksheet.Rows.LastUsedIndex;

            //打印边距设置
            worksheet.Rows[0].Alignment.Indent = 1; //标题后向前缩进1个字符
            worksheet.Rows[1].Alignment.Indent = 1; //表头后向前缩进1个字符
            worksheet.Rows[2].Alignment.Indent = 1; //表头后向前缩进1个字符
            worksheet.Columns[0].Alignment.Indent = 0;//序号不缩进
            worksheet.Columns[2].Alignment.Indent = 0;//单位不缩进
            worksheet.ActiveView.PaperKind = System.Drawing.Printing.PaperKind.A4;//A4纸设置
            // Each margin is a centimetre figure divided by 2.54, that is, converted to inches;
            // for example, 1.9 cm gives about 0.748.
            worksheet.ActiveView.Margins.Left = 1.9f / 2.54f;
            worksheet.ActiveView.Margins.Right = 1.9f / 2.54f;
            worksheet.ActiveView.Margins.Top = 2.8f / 2.54f;
            worksheet.ActiveView.Margins.Bottom = 2.8f / 2.54f;
            worksheet.ActiveView.Margins.Header = 1.7f / 2.54f;
            worksheet.ActiveView.Margins.Footer = 2.0f / 2.54f;

            //标题加入边框
            worksheet.Cells[0, 0].FillColor = System.Drawing.Color.White;
            worksheet.Cells[0, 0].Borders.TopBorder.Color = System.Drawing.Color.Black;
            worksheet.Cells[0, 0].Borders.TopBorder.LineStyle = BorderLineStyle.Thin;
            worksheet.Cells[0, 0].Borders.BottomBorder.Color = System.Drawing.Color.Black;
            worksheet.Cells[0, 0].Borders.BottomBorder.LineStyle = BorderLineStyle.Double;


            // The first row and the last two used rows get thin top and bottom borders, and all
            // others get hairlines. With maxRowIndex 20, rows 0, 19 and 20 are thin.
            for (int i = 0; i < maxRowIndex + 1; i++)
            {
                for (int j = 0; j < maxColumnIndex + 1; j++)
                {
                    if (i == 0 || i == maxRowIndex - 1 || i == maxRowIndex)
                    {
                        worksheet.Cells[i, j].Borders.TopBorder.LineStyle = BorderLineStyle.Thin;

                        worksheet.Cells[i, j].Borders.BottomBorder.LineStyle = BorderLineStyle.Thin;
                    }
                    else
                    {
                        worksheet.Cells[i, j].Borders.TopBorder.LineStyle = BorderLineStyle.Hair;

                        worksheet.Cells[i, j].Borders.BottomBorder.LineStyle = BorderLineStyle.Hair;
                    }
                }
            }

            // The whole workbook is returned, containing the newly formatted sheet.
            return this._compareQDViewModel.ImportWorkbook;
        }
    }
}
