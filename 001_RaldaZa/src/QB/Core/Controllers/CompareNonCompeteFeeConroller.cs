/*
 * Controls the non-competitive fee comparison. Run and FeeRateOrFee post progress messages.
 * Compare checks GetResults first, then resets and fills four result sets for the valid tenders
 * while advancing progress, and when not built in sends a ModuleData for the filter view model.
 * CompareCore builds the bidder data, fills in rates or fees where needed, sets locator text for
 * each compare result, merges the results into rows, marks each row normal or modified, and
 * collects export check items before storing the filtered rows in _filterViewModel.DataList.
 * Changes to the filter view model's OnlyShowDifference, AqwmsgfLock and Selected properties save
 * the config, rerun or recompare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel.Composition;
using QB.Core.Evaluations;
using System.Windows.Input;
using QB.Core.ViewModels;
using QB.Core.DataModels;
using QB.Model;
using QB.Core.Controllers.Reporting;
using QB.Core.Services;

namespace QB.Core.Controllers
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Export(typeof(IEvaluationController))]
    [ExportMetadata("Key", "629D446C-EC1F-44E9-A077-183905585D45")]
    [Export(typeof(IReportService))]
    public class CompareNonCompeteFeeConroller : NonCompeteFeeEvaluation, IReportService
    {

        /// <summary>
        /// 查询费率 或 费用命令
        /// </summary>
        public ICommand FeeRateOrFeeCommand { get; set; }

        /// <summary>
        /// 打开细节命令
        /// </summary>
        public ICommand OpenDetailsCommand { get; set; }

        /// <summary>
        /// 打开细节
        /// </summary>
        /// <param name="bidder"></param>
        private void OpenDetails(object bidder)
        {
            // FeeRateOrFee-independent: FilterWarn is copied into IsAllowAlerted before the type
            // check, so the flag updates even when the argument is not a Bidder.
            IsAllowAlerted = _filterViewModel.FilterWarn;
            Bidder b = bidder as Bidder;
            // A null or non-Bidder argument ends here without raising OpenPage.
            if (b == null) return;
            OpenPageEventArgs e = new OpenPageEventArgs(b);
            e.Parameter = IsAllowAlerted;
            // OpenPage is raised through WeakEventManager with this controller as the source,
            // carrying the bidder and the alert flag as its parameter.
            WeakEventManager<ICommandSource, OpenPageEventArgs>.RaiseEvent(this, "OpenPage", e);
        }

        /// <summary>
        /// 由于 合并或者替换后，有可能 某些项的费率或者费用为 空 或者0 ，这就无法进行对比，必须先要计算 这些项的费率或者费用
        /// 计算
        /// </summary>
        /// <returns></returns>
        private List<QdItemCompareResult> GetQCRList(List<BidderCompareDataModel> bcdmList)
        {
            List<QdItemCompareResult> qcrList = new List<QdItemCompareResult>();
            foreach (var bcdm in bcdmList)
            {
                List<QdItemCompareResult> QcrList = _mergeQdFeeViewModel.Data.GetQCRList(bcdm);
                qcrList.AddRange(QcrList);
            }
            // Only results whose field is 合价0 or 费率0 are kept; an empty input gives an empty list.
            qcrList = qcrList.Where(i => i.FieldName == "合价0" || i.FieldName == "费率0").ToList();
            return qcrList;
        }

        /// <summary>
        /// 构造数据
        /// </summary>
        /// <returns></returns>
        protected List<BidderCompareDataModel> BuildData()
        {
            List<BidderCompareDataModel> bcdmList = _mergeQdFeeViewModel.Data.BuildViewData();
            var begin = new DateTime(2000, 1, 1);
            // For each data model, the latest adjust RecordTime is compared with the project's
            // LastAdjustTime. DefaultIfEmpty turns an empty check list into 2000-01-01. Matching
            // models are validated as QdxmComplyDataModel, and the first result per TargetName is
            // kept.
            var list = bcdmList.Where(bcdm => bcdm.ckdmList.DefaultIfEmpty().Max(ck => ck == null ? begin : ck.AdjustDataModel.Adjust.RecordTime) >= Project.LastAdjustTime)
                        .Select(bcdm =>
                        {
                            QdxmComplyDataModel dm = new QdxmComplyDataModel(bcdm);
                            var validateService = new ValidateService<QdxmComplyDataModel>();
                            validateService.Validate(dm);
                            return validateService.ValidationResults;
                        }).SelectMany(rs => rs).GroupBy(r => r.TargetName).Select(rs => rs.FirstOrDefault()).ToList();
            return bcdmList;
        }

        /// <summary>
        /// 核心 比较
        /// </summary>
        private void CompareCore()
        {
            List<BidderCompareDataModel> bcdmList = this.BuildData();
            // Stops early when there is no data, or when no data model has at least two checkable
            // entries. Example: models with 1 and 0 checkable entries stop here, but any model
            // with 2 lets the run continue. Both lists are reset to empty, progress is turned off,
            // and the message box appears only when not built in.
            if (bcdmList.Count == 0 || bcdmList.All(i => i.ckdmList.Count(k => k.CanCheck) < 2))
            {
                _filterViewModel.CompareItemList = new List<QdItemCompareResult>();
                QcrList = new List<QdItemCompareResult>();
                progressService.TurnOffProgress();
                if (!IsBeBuiltIn)
                    System.Windows.MessageBox.Show("当前没有招标控制价或者被检查的投标文件，退出操作！");
                return;
            }
            try
            {
                // Both display settings are read from configuration before comparing.
                _filterViewModel.OnlyShowDifference = ConfigurationClass.IsOnlyShowDifference();
                _filterViewModel.AqwmsgfLock = ConfigurationClass.IsSafe();

                //防止没有 分析费率 费用 的情况
                List<QdItemCompareResult> list1 = this.GetQCRList(bcdmList);
                // This step runs only when some result is for 合价0 or 费率0. The loop breaks after
                // its first pass, so only the first item's TableName decides the step: 管理费 or 利润
                // run the fee-rate computation over all the data, and anything else runs the fee
                // computation.
                if (list1.Count > 0)
                {
                    foreach (var item in list1)
                    {
                        switch (item.TableName)
                        {
                            case "管理费":
                            case "利润": var executeFeerates = new ExecuteFeerates(_document, Project.CurrentTemplateType);
                                executeFeerates.ComputeFeeRate(bcdmList);
                                break;
                            default: var executeFees = new ExecuteFees(_document, Project.CurrentTemplateType);
                                executeFees.ComputeFee(bcdmList);
                                break;
                        }
                        break;
                    }
                }
                //重新获取bcdmList
                bcdmList = _mergeQdFeeViewModel.Data.BuildViewData();
                List<QdItemCompareResult> CompareItemList = new List<QdItemCompareResult>();
                foreach (var bcdm in bcdmList)
                {
                    CompareItemList.AddRange(QdItemCompareResult.Create(bcdm));
                }
                // The same 合价0 or 费率0 filter is applied to the fresh compare results.
                CompareItemList = CompareItemList.Where(i => i.FieldName == "合价0" || i.FieldName == "费率0").ToList();

                #region 1 设置  "基数计算说明"每个人的定位信息

                var project = _document.Project;

                //根据工作簿的名称（这里是基础费率），获取工作簿对象
                List<GcItem> gcItemList = project.CxCalculateBasicFeeRateItemList;
                foreach (var item in gcItemList)
                {
                    // Each basic-rate item stores the position in its Gclist of the collection
                    // entry keyed by its GclItem.IndexText. IndexOf gives -1 when that entry is
                    // not in the list.
                    int index = item.Gclist.IndexOf(this.nonCompeteFeeGcCollections[item.GclItem.IndexText]);
                    item.NormGclIndex = index;
                }

                foreach (QdItemCompareResult result in CompareItemList)
                {
                    // Results whose holder is the datum bidder (BidderClassify equals KEY_DATUM)
                    // get the project-based header; all others get the plain header.
                    Bidder bidder = result.Holder as Bidder;
                    if (bidder.BidderClassify == ConfigurationClass.KEY_DATUM)
                        result.SetKeyDatumColumnHeader(project);//设置标题
                    else
                        result.SetColumnHeader();//设置标题
                }

                // The three calls work on the same gcItemList in this order: extract from the
                // compare results, locate, then execute.
                ReplaceGcItem replaceGcItem = new ReplaceGcItem(document, ctlpage);
                replaceGcItem.ExtractFeeRateOrFeeItem(CompareItemList,gcItemList);
                replaceGcItem.LocateGcItem(gcItemList);
                replaceGcItem.Execute();

                foreach (QdItemCompareResult result in CompareItemList)
                {

                    //设置项目路径
                    if (result.Locator.Mode == LocateMode.TREE)
                    {
                        if (result.Locator is XmItemLocator)
                        {
                            SetLocateInfo(result.Locator.Item, result);
                        }
                        else if (result.Locator is CatalogLocator)
                        {
                            CatalogLocator c = result.Locator as CatalogLocator;
                            SetLocateInfo(result.TableName + "  " + c.Name, result);
                        }
                        result.JsonPath = result.Locator.ToJson();
                        // TableName is overwritten only after the catalog branch has used the
                        // original name in its locator text.
                        result.TableName = "(树形结构)";
                    }
                    else
                    {
                        //设置显示位置
                        result.LocatorInfo = result.Locator.Name;
                        result.JsonPath = result.Locator.ToJson();
                        result.FieldName = LocateUtils.ColumnIndexToName(result.Locator.ColumnIndex);
                    }
                }

                #endregion 1 设置  "基数计算说明"每个人的定位信息

                #region 2 运行

                // Merges the compare results with the rebuilt data into the rows that are later
                // filtered and shown.
                List<NonCompeteFeeCompareDataModel> CompareModelList = NonCompeteFeeEvaluation.GenerateMergedCompareResult(CompareItemList, bcdmList, document);

                // The distinct owners of the rows' bidder results are the tenders used for
                // check-item export.
                var tbList = CompareModelList.Select(j => j.bidderResult.Owner).Distinct().ToList();
                var filterService = new QcbjFilterService(this._document, CompareItemList);

                foreach (var item in CompareModelList)
                {
                    // IsNormalOrModify is 0 for rows the filter service judges normal, and 1
                    // otherwise.
                    if (filterService.IsNormal(item))
                        item.IsNormalOrModify = 0;
                    else
                        item.IsNormalOrModify = 1;
                }

                var checkitemsConfig = new ExportCheckitemsConfig(this._document, tbList);
                var exactCheckItems = checkitemsConfig.DistillExportItems();

                // Goes through each tender and each group of its rows by result name. A clone of a
                // row is added to CheckItems only when the row's Owner is a Bidder and the row is
                // among the distilled export items; the original row stays in the main list.
                foreach (var tb in tbList)
                {
                    List<NonCompeteFeeCompareDataModel> list = CompareModelList.Where(i => i.bidderResult.Owner == tb).ToList();
                    var groups = list.GroupBy(i => i.bidderResult.Name).ToList();
                    foreach (var group in groups)
                    {
                        List<NonCompeteFeeCompareDataModel> list2 = group.ToList();
                        foreach (var item in list2)
                        {
                            NonCompeteFeeCompareDataModel clone = item.Clone();
                            if (item.Owner is Bidder && exactCheckItems.Contains(item))
                            {
                                _filterViewModel.CheckItems.Add(clone);
                            }
                        }
                    }
                }

                // Rows for which IgnorSmalleRorLargerItem returns true are dropped before being
                // shown.
                CompareModelList = CompareModelList.Where(i => !filterService.IgnorSmalleRorLargerItem(i)).ToList();
                _filterViewModel.DataList = CompareModelList;

                // The no-difference message depends on the count before rows with empty bidder
                // results are removed below.
                if (_filterViewModel.DataList.Count == 0)
                {
                    System.Windows.MessageBox.Show("当前对比的值没有差异！");
                }
                // Walks backwards so that RemoveAt does not shift rows that have not yet been
                // checked.
                for (int i = _filterViewModel.DataList.Count - 1; i >= 0; i--)
                {
                    if (_filterViewModel.DataList[i].bidderResult.Count == 0) _filterViewModel.DataList.RemoveAt(i);
                }

                #endregion 2 运行
            }
            catch (Exception e)
            {
                // Any exception in the comparison ends in a message box with the exception text
                // instead of propagating.
                System.Windows.MessageBox.Show("非竞争性费用比较操作有错误，您可以反馈给开发者检查原因！" + e.Message);
            }
        }

        /// <summary>
        /// 设置 在树形结构项目中定位信息（树形结构项目）
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private void SetLocateInfo(XmItem xmItem, QdItemCompareResult result)
        {
            XmItem ancestor = xmItem;
            Catalog catalog = xmItem.Owner;

            // Climbs owners while the catalog's owner is still a Catalog, so ancestor ends as the
            // last catalog below the top one. It stays xmItem when xmItem sits directly under a
            // top catalog.
            while (catalog.Owner is Catalog)
            {
                ancestor = catalog;
                catalog = catalog.Owner;
            }

            // When that ancestor is a CkItem, its name is inserted in brackets after the owner
            // name.
            if (ancestor is CkItem)
            {
                result.LocatorInfo = result.Locator.OwnerName + "(" + ((CkItem)ancestor).Name + ")" + "    " + xmItem.ToString();
            }
            else
            {
                result.LocatorInfo = result.Locator.OwnerName + "    " + xmItem.ToString();
            }
            // The unit markers （元） and （万元） are stripped from the finished text.
            result.LocatorInfo = Regex.Replace(result.LocatorInfo, "（元）|（万元）", "");
        }

        /// <summary>
        /// 设置 不在树形结构项目中定位信息（含有基础费率）
        /// </summary>
        /// <param name="ResultTypeName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private void SetLocateInfo(String ResultTypeName, QdItemCompareResult result)
        {
            // Holder text and the given name are joined by four spaces, with the same unit markers
            // removed.
            result.LocatorInfo = result.Holder.ToString() + "    " + ResultTypeName;
            result.LocatorInfo = Regex.Replace(result.LocatorInfo, "（元）|（万元）", "");
        }

        /// <summary>
        /// View Model
        /// </summary>
        public override object ViewModel
        {
            get { return _viewModel; }
        }

        public override void Initialize(DocumentRoot root)
        {
            // Base initialisation runs first. Then the commands are created, the filter view model
            // is made visible, and its PropertyChanged handler is attached to drive reruns.
            base.Initialize(root);

            OpenDetailsCommand = new DelegateCommand(OpenDetails, this.CanOpenDetails);
            FeeRateOrFeeCommand = new DelegateCommand(FeeRateOrFee, CanFeeRateOrFee);
            _filterViewModel.TopVisibility = System.Windows.Visibility.Visible;
            _filterViewModel.PropertyChanged += _compareNonCompeteFeeViewModel_PropertyChanged;
        }

        private void _compareNonCompeteFeeViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to OnlyShowDifference saves the total-price config, resets Selected to -1
            // and reruns; AqwmsgfLock below does the same.
            if (e.PropertyName == "OnlyShowDifference")
            {
                ConfigBase configBase = new TotalPriceConfig(this._document);
                configBase.Save();
                this._filterViewModel.Selected = -1;
                this.Run();
            }
            if (e.PropertyName == "AqwmsgfLock")
            {
                ConfigBase configBase = new TotalPriceConfig(this._document);
                configBase.Save();
                this._filterViewModel.Selected = -1;
                this.Run();
            }

            if (e.PropertyName == "Selected")
            {
                // Every listed selection recompares with rates off, using the current lock and
                // difference settings; any other value does nothing.
                CompareResultNameIndex Selected = (CompareResultNameIndex)this._filterViewModel.Selected;
                if (Selected == CompareResultNameIndex.漏项 || Selected == CompareResultNameIndex.增项)
                {
                    this.Compare(false, this._filterViewModel.AqwmsgfLock, this._filterViewModel.OnlyShowDifference);
                    return;
                }
                if (Selected == CompareResultNameIndex.全部)
                    this.Compare(false, this._filterViewModel.AqwmsgfLock, this._filterViewModel.OnlyShowDifference);
                else if (Selected == CompareResultNameIndex.超过算术平均值)
                    this.Compare(false, this._filterViewModel.AqwmsgfLock, this._filterViewModel.OnlyShowDifference);
                else if (Selected == CompareResultNameIndex.超过控制最高限价)
                    this.Compare(false, this._filterViewModel.AqwmsgfLock, this._filterViewModel.OnlyShowDifference);
                else if (Selected == CompareResultNameIndex.低于最低投标限价)
                    this.Compare(false, this._filterViewModel.AqwmsgfLock, this._filterViewModel.OnlyShowDifference);
            }
        }

        /// <summary>
        /// 运行
        /// </summary>
        public override void Run()
        {
            // Run always posts with UseRate false and the current lock and difference flags.
            CompareNonCompeteFeeMessage message = new CompareNonCompeteFeeMessage()
            {
                UseRate = false,
                AqwmsgfLock = this._filterViewModel.AqwmsgfLock,
                OnlyShowDifference = this._filterViewModel.OnlyShowDifference
            };
            this.progressService.Message("非竞争性费用比较......", message);
        }

        private void FeeRateOrFee()
        {
            // CompareUseRate is copied into UseRate first because GetResults validates using that
            // flag.
            this.UseRate = this.CompareUseRate;

            IEnumerable<ValidationResult> results = this.GetResults();

            string msg;
            if (results.Any())
            {
                // Non-empty messages are joined with two spaces and shown as one error.
                msg = results.Select(k => k.Message).Where(k => !string.IsNullOrEmpty(k)).Aggregate((x, y) => x + "  " + y);
                this._viewModel.MessageBoxService.ShowMessage(msg, "错误");
                return;
            }

            NonCompeteFeeMessage message = new NonCompeteFeeMessage()
            {
                UseRate = this.UseRate,
                AqwmsgfLock = this._filterViewModel.AqwmsgfLock,
                OnlyShowDifference = this._filterViewModel.OnlyShowDifference
            };
            progressService.Message("非竞争性费用比较......", message);
        }

        /// <summary>
        /// Reloads both settings from configuration. With UseRate set it computes fee rates.
        /// Otherwise SaftHandle sets Success without computing, or the fees are computed.
        /// </summary>
        private void ShowDifference()
        {
            //get compareNonCompeteFee setting
            _filterViewModel.OnlyShowDifference = ConfigurationClass.IsOnlyShowDifference();
            _filterViewModel.AqwmsgfLock = ConfigurationClass.IsSafe();

            if (UseRate)
            {
                var service = new ExecuteFeerates(_document, Project.CurrentTemplateType);
                service.ComputeFeeRate();
            }
            else
            {
                if (ConfigurationClass.SaftHandle)
                    Success = true;
                else
                {
                    var service = new ExecuteFees(_document, Project.CurrentTemplateType);
                    service.ComputeFee();
                }
            }
        }

        public ValidationResult ValidationResult { get; }

        private void UpdateStateCommand()
        {
            // When the messenger holds true under WorkManager.UpdateState, IsImport is reset so
            // the next Show imports again.
            object changed = MessengerInstance.GetData("WorkManager.UpdateState");
            if (changed != null && (bool)changed)
            {
                IsImport = false;
            }
        }

        public override void Shutdown()
        {
            // With no view model only the base shutdown runs. Otherwise the batch is removed, the
            // reference is dropped, and Clear runs last.
            if (_viewModel == null)
            {
                base.Shutdown();
                return;
            }

            if (_viewModel != null)
                _viewModel.BatchRemove();

            _viewModel = null;

            this.Clear();
        }

        public override IEnumerable<ValidationResult> GetResults()
        {
            // With no compliance-checked bill entries, a single blocking result is returned.
            // Otherwise the project's checks for the current UseRate decide.
            if (!this.QdxmVm.QdxmComplyDatamodelList.Any())
                return new List<ValidationResult> { new ValidationResult() { Message = "没有经过符合性检查的清单项目，不能继续执行相关操作！" } };

            return document.Project.GetNonCompeteFeeResults(this.UseRate);
        }

        public override object Show()
        {
            // Import happens at most once until IsImport is reset. When stored compliance results
            // can be imported, GetResult loads them. Otherwise a compliance run is requested
            // through the messenger if the document has no list yet, or the document's existing
            // list becomes the error report.
            if (IsImport == false)
            {
                BaseStorage storage = new ComplyResultStorage(_document, this.QdxmVm);
                if (storage.CanImport())
                {
                    GetResult();
                    IsImport = true;
                }
                else
                {
                    if (_document.QdxmCompliedList == null)
                        MessengerInstance.Send("ComplyToken", "complyCommand");
                    else
                    {
                        QdxmVm.ErrorReportList = _document.QdxmCompliedList;
                    }
                }
            }
            return _viewModel;
        }

        /// <summary>
        /// 把printInfo通过get方法 返回到 WorkManagerViewModel中
        /// </summary>
        /// <returns></returns>
        public override object GetReport()
        {
            // Report rows are DataList rows followed by every summary report; a null DataList
            // gives no report.
            var list = _filterViewModel.DataList?.ToList();
            var summarys = _filterViewModel.SummaryReports;
            if (list == null) return null;
            var reportItems = new List<ReportItem>();
            foreach (var item in list)
            {
                ReportItem report = CreateReportItem(item, _document);
                reportItems.Add(report);
            }
            foreach (var item in summarys)
            {
                reportItems.Add(item);
            }

            PrintInfo printInfo = new PrintInfo(reportItems, TableMode.Mininal)
            {
                Function = this.Name,
                ModuleName = ControllerDescriptor.ModuleName,
                ShowTableName = true,
            };
            return printInfo;
        }

        /// <summary>
        /// 创建 项目一览表
        /// </summary>
        /// <param name="i"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private ReportItem CreateReportItem(NonCompeteFeeGridcellModel i, Document doc)
        {
            // Missing reads 漏项 when IsLack is true and 超最大算数平均值 otherwise. The largest value is
            // reported as the control price and the result data as the bidder price.
            var r = new ReportItem(doc.Project)
            {
                ItemName = i.bidderResult.ToString(),
                BidderName = (i.bidderResult.Holder as XmItem).Name,
                TableName = i.TableName,
                ItemInfo = i.TableIndexInfo,
                Missing = i.IsLack == true ? "漏项" : "超最大算数平均值",
                ControlPrice = i.LargestValue,
                BidderPrice = i.bidderResult.Data.ToDecimal(),

                CellId = i.Cell.Location
            };

            // This edition check uses Project.ProductInfo.Type rather than the app info object.
            if (doc.Project.lookUpEditionUpper(Project.ProductInfo.Type))
            {
                r.BuildNumber = i.bidderResult.Id;
                r.BidderOrderNumer = i.bidderResult.OrderNumber;
            }
            return r;
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="userate"></param>
        protected override void Compare(bool userate, bool AqwmsgfLock, bool OnlyShowDifference)
        {
            // The flags are stored on the controller and the filter view model before the
            // parameterless Compare reads them.
            UseRate = userate;
            _filterViewModel.OnlyShowDifference = OnlyShowDifference;
            this._filterViewModel.AqwmsgfLock = AqwmsgfLock;
            Compare();
        }

        /// <summary>
        /// 比较 企业资质专业等级 和 企业资质专业等级（暂列金额中）
        /// </summary>
        /// <param name="TbList"></param>
        private void CompareQtzjcsf(List<Bidder> TbList)
        {
            // Tenders are handled in name order, and each gets a model holding its company-grade
            // price entries.
            this.QtzjCompareCheckDataModel = new List<QtzjCompareCheckDataModel>();
            List<Bidder> list1 = TbList.OrderBy(i => i.Name).ToList();

            var builder = new ProjectCatalogBuilder()
            {
                Project = this.Project,
                ValuationMode = (int)this.Project.ValuationMode
            };

            // Only catalogs with sort code QT or QT_Load and category Xm are used for extraction.
            var catalogs = builder.Build().Where(k => k.SortCode == SortCodeConst.QT || k.SortCode == SortCodeConst.QT_Load).Where(k => k.Category == CatalogCategory.Xm).ToList();
            // Progress indices rise in a fixed order, 5 at the start, then 30, 60 and 70, and Init
            // always receives the index plus one.
            this.Index = 30;
            this.progressService.Init(this.Index + 1, 4);
            foreach (var tb in list1)
            {
                List<ErrorCheckDataModel.Gcqtjg> gcqtList = ErrorCheckDataModel.GetGcqtjg(tb.FileCharacter.CompanyGradePriceList);
                var catalogList = new ConfigCatalogsExtractor(catalogs).ExtrateConfigItems(tb);
                var model = new QtzjCompareCheckDataModel() { Bidder = tb };
                model.GcqtList.AddRange(gcqtList);
                this.QtzjCompareCheckDataModel.Add(model);
                this.Update();
            }
        }


        /// <summary>
        /// 比较 施工技术措施费（以下简称施工技术措施费）
        /// </summary>
        /// <param name="TbList"></param>
        private void CompareSmzCsf(List<Bidder> TbList)
        {
            this.SmzzjCompareCheckDataModel = new SmzzjCompareCheckDataModel(this._document, this.Project).Compare(TbList);
            this.Index = 60;
            this.progressService.Init(this.Index + 1, 4);
            this.Update();
        }

        /// <summary>
        /// 比较 施工技术措施费（以下简称新增施工技术措施费）
        /// </summary>
        /// <param name="TbList"></param>
        private void CompareFcpwCsf(List<Bidder> TbList)
        {
            // The templates returned by the comparison are stored on the document.
            this.FcpwCompareCheckDataModel = new FcpwCompareCheckDataModel(this._document, this.Project).Compare(TbList, out List<FcpwTemplate> fcpwTemplates, UseRate);

            this._document.fcpwTemplates = fcpwTemplates;
            this.Index = 70;
            this.progressService.Init(this.Index + 1, 4);
            this.Update();
        }

        /// <summary>
        /// 比较 措施项目列表及金额
        /// </summary>
        /// <param name="OnlyShowDifference"></param>
        private void CompareCszljmc(bool OnlyShowDifference)
        {
            // The measures comparison uses the passed OnlyShowDifference flag and reports through
            // the same progress service.
            var cszljmcCompareService = new QbjCszljmcCompareService(_document, this.Project, this.progressService, OnlyShowDifference);
            this.CszljmcCheckResult = cszljmcCompareService.Compare();
            this.Update();
        }

        /// <summary>
        /// 比较
        /// </summary>
        private void Compare()
        {
            // Any validation result cancels the run and shows the joined messages through the
            // progress error callback.
            IEnumerable<ValidationResult> results = this.GetResults();

            if (results.Any())
            {
                this.progressService.Error(null, () =>
                {
                    var msg = results.Select(k => k.Message).Where(k => !string.IsNullOrEmpty(k)).Aggregate((x, y) => x + "  " + y);
                    this._viewModel.MessageBoxService.ShowMessage(msg, "错误");
                });
                return;
            }

            const string Title = "非竞争性费用比较";
            this.progressService.Update(1, 6, Title + "......");
            //初始化
            {
                // All five result holders are reset so that values from an earlier run do not
                // remain.
                this.QcrList = new List<QdItemCompareResult>();
                this.CszljmcCheckResult = new CszljmcCheckResult();
                this.SmzzjCompareCheckDataModel = new SmzzjCompareCheckDataModel();
                this.FcpwCompareCheckDataModel = new FcpwCompareCheckDataModel();
                this.QtzjCompareCheckDataModel = new List<QtzjCompareCheckDataModel>();
            }
            this.Index = 5;
            this.Update();

            // The four comparisons run in the order that matches the progress indices: measures
            // first, then 30, 60 and 70.
            List<Bidder> TbList = this.document.Project.GetValidTenderList();
            //非竞争性费用 需要下面的数据
            this.CompareCszljmc(this._filterViewModel.OnlyShowDifference);
            this.CompareQtzjcsf(TbList);
            this.CompareSmzCsf(TbList);
            this.CompareFcpwCsf(TbList);
            this.progressService.Update(this.Index + 1, 1);
            this.progressService.WaitAWhile();
            this.progressService.NormalExit();

            // QcrList copies whatever DataList holds at this point, which CompareCore fills.
            this.QcrList = this._filterViewModel.DataList.ToList();
            //由 MainWindow来创建选项卡
            if (!IsBeBuiltIn)
            {
                // With two or fewer check items, the summary reports are hidden.
                if (_filterViewModel.CheckItems.Count <= 2) _filterViewModel.IsShowSummaryReports = false;

                // The module data ties the filter view model to this controller type, its
                // descriptor and its view type for the receiver.
                ModuleData data = new ModuleData()
                {
                    ViewModel = this._filterViewModel,
                    Type = typeof(CompareNonCompeteFeeConroller),
                    ControllerDescriptor = ControllerDescriptor.CompareNonCompeteFeeEvaluation,
                    ViewType = ViewType.CompareNonCompeteFee,
                    ModuleName = "非竞争性费用比较",
                    StructProgram = 2
                };

                MessengerInstance.Send(data);
            }
        }
    }
}
