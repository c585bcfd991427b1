/*
 * Drives the bid price evaluation dialog: it holds the details view model, opens it as a dialog,
 * and rebuilds and rebinds the compared bill data when the selected document changes. CompareCore
 * takes the item differences between the current edit document's catalog and other document roots
 * and classes them as Valid, Conflict or Add. It marks the items of catalogs missing from the
 * standard tree as inserted, deep-copies the catalog tree, and fills that copy from
 * _qdItemsCompareResults by target catalog. The outcome is published as one CatalogDataModel in
 * ResultDatasource. IniDetail and SetSelectedCatalog move the focus in the catalog tree list to a
 * given document or catalog.
 */
using Newtonsoft.Json;
using QB.Core.Controllers.Reporting;
using QB.Core.DataModels;
using QB.Core.Services;
using QB.Fx;
using QB.Fx.Applications;
using ObjectsComparer;
using QB.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ServiceModel;
using QB.Core.Controllers;
using QB.Core.ViewModels;
using QB.Core.Views;
using QB.Core.ViewModels.商务评审;
using System.Collections;
using System.ComponentModel;
using TreeViewNode = DevExpress.XtraTreeList.Nodes.TreeListNode;

namespace QB.Core.Controllers
{
    [Export(typeof(IReportService))]
    [ExportMetadata("Key", "A98093E9-F6E9-4536-B735-764DB47F0ED0")]
     [ComVisible(false)]
    //评标价评定入口类
    [Export(typeof(IEvaluationController))]
    public partial class CompareRationController : EvaluationControllerBase
    {
        /// <summary>
        /// Reports no validation findings, and each call hands back a new empty list.
        /// </summary>
        public override IEnumerable<ValidationResult> GetResults()
        {
            return new List<ValidationResult>();
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="root"></param>
        public override void Initialize(DocumentRoot root)
        {
            // The base initialization runs first, then a fresh details view model is created. That
            // model has to exist before OpenDetails copies views into it and before CreatesItem
            // reads its SelectedDocument.
            base.Initialize(root);
            this._compareRationViewModel = new CompareRationDetailsViewModel();
            OnCreating();
        }

        
        private void _compareRationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the selected document is handled. Both grids are unbound first, so
            // they do not read DataModel or the result list while InitializeData and OnCreating
            // replace them. They are bound again to the new objects afterwards.
            if (e.PropertyName == "SelectedDocument")
            {
                if (QdDetailsView != null)
                    (QdDetailsView as CompareRationDetailsView).vGridControl.DataSource = null;
                if (QdListView != null)
                    (QdListView as CompareRationDetailsView).tlQdItems.DataSource = null;

                // The field is passed by ref, so the helper may replace it. The list grid is
                // therefore rebound from the field again below, not from a reference kept earlier.
                DataModel.ClearCollection(ref _qdItemsCompareResults);

                InitializeData();

                OnCreating();

                if (QdDetailsView != null)
                    (QdDetailsView as CompareRationDetailsView).vGridControl.DataSource = DataModel;
                if (QdListView != null)
                    (QdListView as CompareRationDetailsView).tlQdItems.DataSource = _qdItemsCompareResults;
            }
        }

        /// <summary>
        /// 运行
        /// </summary>
        public override void Run()
        {

        }
        
        /// <summary>
        /// 创建数据
        /// </summary>
        public List<BidderCompareDataModel> BuildData()
        {
            // Makes one model per bidder, in the order of Bidders, with only Bidder set. No
            // bidders gives an empty list.
            List<BidderCompareDataModel> bidderCompareModels = new List<BidderCompareDataModel>();
            Bidders.ForEach(bidder =>
            {
                BidderCompareDataModel model = new BidderCompareDataModel();

                model.Bidder = bidder;
                bidderCompareModels.Add(model);
            });
            return bidderCompareModels;
        }


        /// <summary>
        /// 返回用于UI数据绑定的对象
        /// </summary>
        /// <returns>UI数据绑定</returns>
        public override object Show()
        {
            // The controller itself is the object the UI binds to.
            return this;
        }

        public override void Shutdown()
        {
        }

        /// <summary>
        /// Created anew by each Initialize call. OpenDetails, CreatesItem and the property-change
        /// handler all share it.
        /// </summary>
        CompareRationDetailsViewModel _compareRationViewModel = null;
        //显示清单项比较详细信息
        private void OpenDetails()
        {
            // The views must be set before Load, because Load attaches QdListView as the dialog
            // layout only when it is already there.
            _compareRationViewModel.QdListView = this.QdListView;
            _compareRationViewModel.CatalogsTreeView = this.CatalogsTreeView;
            _compareRationViewModel.QdDetailsView = this.QdDetailsView;
            // The task is queued on the UISynchronizeContext.Instance scheduler with no
            // cancellation. The dialog steps are then passed on to
            // WorkBackgroundManager.Global.InvokeSyncAction.
            Task.Factory.StartNew(() =>
            {
                _compareRationViewModel.PropertyChanged += _compareRationViewModel_PropertyChanged;

                // The current edit document is read before the data is rebuilt. After the dialog
                // it is used as the owner of the state entry.
                DocumentRoot root = QBEngine.Current.RequestService<IEditDocumentService>().Current;

                InitializeData();

                OnCreating();

                WorkBackgroundManager.Global.InvokeSyncAction(() =>
                {
                   
                    // Load comes before ShowDialog so that the layout view is attached when the
                    // dialog is shown.
                    _compareRationViewModel.Load();
                    _compareRationViewModel.ShowDialog(this.OwnerWindow);
                    // Runs only after _compareRationViewModel.ShowDialog returns. It stores this
                    // controller under the key "CompareRationController" for the document read
                    // above.
                    StateObject.Set(root, new Key("CompareRationController"), this);
                });


            }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, UISynchronizeContext.Instance);
        }

        public void ShowDetails(object param)
        {
            // The parameter picks the target: a DocumentRoot or a Catalog moves the focus, and any
            // other value only refits the detail columns.
            this.IniDetail(param);
        }

        /// <summary>
        /// 重载设置清单列表数据：优化界面显示控制模式下的显示方式
        /// </summary>
        private void IniDetail(object param = null)
        {
            // The detail grid's columns are refitted on every call, whatever the parameter is.
            if (QdDetailsView != null)
            {
                if (QdDetailsView is CompareRationDetailsView)
                {
                    (QdDetailsView as CompareRationDetailsView).pcQdDetail.BestFitColumns();
                }
            }
            if (QdListView != null)
            {
                if (QdListView is CompareRationDetailsView)
                {
                    // A DocumentRoot is looked for only among the children of the first top-level
                    // node. The first node whose DataRecord equals it by == gets the focus, and
                    // the search stops there.
                    if ((param != null) && (param is DocumentRoot))
                    {
                        DocumentRoot selectedItem = param as DocumentRoot;
                        foreach (TreeViewNode item in (QdListView as CompareRationDetailsView).tlCatalogs.Nodes[0].Nodes)
                        {
                            if (item.DataRecord == selectedItem)
                            {
                                (QdListView as CompareRationDetailsView).tlCatalogs.FocusedNode = item;
                                break;
                            }
                        }
                    }
                    else if ((param != null) && (param is Catalog))
                    {
                        // A Catalog is looked for through the whole tree, starting from each
                        // top-level node in turn.
                        Catalog selectedCatalog = param as Catalog;
                        foreach (TreeViewNode item in (QdListView as CompareRationDetailsView).tlCatalogs.Nodes)
                        {
                            SetSelectedCatalog(selectedCatalog, item);
                        }
                    }
                }
            }
        }

        private void SetSelectedCatalog(Catalog selectedCatalog, TreeViewNode item)
        {
            // A matching node is collapsed and focused, and its own children are not searched.
            // There is no early exit, so siblings are still visited. With two nodes bound to the
            // same catalog, the later one ends up focused.
            if (item.DataRecord == selectedCatalog)
            {
                item.Expanded = false;
                // Only a node with a parent is scrolled to the top. The index is taken within the
                // first top-level node's children.
                if (item.ParentNode != null)     //非根节点有效
                {
                    //将选中的分部清单节点定位到树的最顶位置
                    (QdListView as CompareRationDetailsView).tlCatalogs.TopVisibleNodeIndex = (QdListView as CompareRationDetailsView).tlCatalogs.Nodes[0].Nodes.IndexOf(item);
                }
                (QdListView as CompareRationDetailsView).tlCatalogs.FocusedNode = item;
            }
            else
            {
                foreach (TreeViewNode subItem in item.Nodes)
                {
                    SetSelectedCatalog(selectedCatalog, subItem);
                }
            }
        }

        private void CompareCore()
        {
            // Each run starts with a new result list, so results from an earlier comparison are
            // dropped.
            _qdItemsCompareResults = new List<QdItemCompareResult>();
            //匹配节点对，存储两个待比较的节点.并根据不同的匹配情况进行分类
            List<Tuple<Catalog, Catalog>> matchedNodePairs = new List<Tuple<Catalog, Catalog>>();
            // Receives every result that CreatesItem makes during this comparison.
            ObservableCollection<QdItemCompareResult> additionResults = new ObservableCollection<QdItemCompareResult>();

            //商务评标模板
            DocumentRoot cusTemplateRoot = QBEngine.Current.RequestService<IEditDocumentService>().Current;
            //历次变更项目模板
            ObservableCollection<object> changotemplates = new ObservableCollection<object>();
            // Rows whose document is a design template are removed from the change table. The loop
            // walks backwards so that rows dropped by Delete do not shift the ones still to visit.
            // AcceptChanges then commits the deletions.
            if (_qdChanges!=null && _qdChanges.Rows.Count>0)
            {
                for(int i=_qdChanges.Rows.Count-1;i>=0;i--)
                {
                    string billid = _qdChanges.Rows[i]["billid"].ToString();
                    // A bill id with no document gives null, which is not equal to true, so that
                    // row stays.
                    if (QBEngine.Current.DocumentFactory.GetDocument(billid)?.IsDesignTemplate == true)
                        _qdChanges.Rows[i].Delete();
                }
                _qdChanges.AcceptChanges();
            }

            //进行清单比较
            if (cusTemplateRoot != null)
            {
                //总父项为空时可自动添加新的根节点
                Catalog cusZfx = null;
                #region 比较
                // Only DocumentRoot entries are compared, and any other object is skipped.
                changotemplates.ForEachOrNull((obj) =>
                {
                    if (obj is DocumentRoot)
                    {
                        DocumentRoot qd = obj as DocumentRoot;

                        //比较差异
                        var diffs = Compare(cusTemplateRoot.Catalog.XmItems, qd.Catalog.XmItems);
                        diffs.ForEachOrNull((diff) =>
                        {
                            // Collection A holds the current template's items and collection B the
                            // other document's items, following the argument order of Compare.
                            XmItem[] cusItems = diff.ValueInCollectionA;
                            XmItem[] changesItems = diff.ValueInCollectionB;
                            //清单项分类比较：取消、冲突、新增、有效
                            if ((diff.DifferenceType == DifferenceTypes.MissedElementInFirstObject) || (diff.DifferenceType == DifferenceTypes.MissedElementInSecondObject))
                            {
                                //双方同时无此清单项则属“有效”
                                if ((cusItems.Count() == 0) && (changesItems.Count() == 0))
                                {
                                    #region 存在于容错集合，则此清单不属于有效
                                    // With no user-set collection there is nothing to match
                                    // against, so the item stays Valid.
                                    if (_qdItemsSetByUser == null)
                                    {
                                        this.CreatesItem(diff.DifferenceType == DifferenceTypes.MissedElementInFirstObject, diff.ValueInCollectionA.First(),
                                            diff.ValueInCollectionB.First(),
                                            out Catalog cusCaJg, additionResults, QdItemCompareResultTypes.Valid);
                                    }
                                    else
                                    {
                                        // findQdItem returns -1 when nothing matches. The quantity
                                        // is cast to int, which truncates it: a quantity of 2.7 is
                                        // looked up as 2.
                                        int intCusRun = 0;
                                        if (cusItems.Count() > 0)
                                            intCusRun = _QdComCollByUser.findQdItem(cusItems.First().BH, (int)cusItems.First().SL, cusItems.First().DJ, cusItems.First().DW, cusItems.First().MC);
                                        else
                                            intCusRun = _QdComCollByUser.findQdItem(changesItems.First().BH, (int)changesItems.First().SL, changesItems.First().DJ, changesItems.First().DW, changesItems.First().MC);
                                        if (intCusRun == -1)
                                        {
                                            #region 即不属于容错清单也不是“有效”清单
                                            this.CreatesItem(diff.DifferenceType == DifferenceTypes.MissedElementInFirstObject, diff.ValueInCollectionA.First(),
                                            diff.ValueInCollectionB.First(),
                                            out Catalog cusCaJg, additionResults, QdItemCompareResultTypes.Valid);
                                            #endregion
                                        }
                                        else
                                        {
                                            #region 属于容错集合
                                            // A match in the user set gives a result only for an
                                            // element missing in the first object whose A array is
                                            // empty, and that result is Add. Any other match
                                            // records no result at all.
                                            if (diff.DifferenceType == DifferenceTypes.MissedElementInFirstObject)
                                            {
                                                if (cusItems.Count() == 0)
                                                { 
                                                    this.CreatesItem(diff.DifferenceType == DifferenceTypes.MissedElementInFirstObject, diff.ValueInCollectionA.First(),
                                           diff.ValueInCollectionB.First(),
                                           out Catalog cusCaJg, additionResults, QdItemCompareResultTypes.Add);
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // Items are present and one side lacks the element, so the
                                    // difference is recorded as a conflict.
                                    this.CreatesItem(diff.DifferenceType == DifferenceTypes.MissedElementInFirstObject, diff.ValueInCollectionA.First(),
                                    diff.ValueInCollectionB.First(),
                                    out Catalog cusCaJg, additionResults, QdItemCompareResultTypes.Conflict);
                                }
                            }
                            else
                            {
                                // Difference types other than a missed element, such as changed
                                // values, are still classed as Valid.
                                this.CreatesItem(diff.DifferenceType == DifferenceTypes.MissedElementInFirstObject, diff.ValueInCollectionA.First(),
                                diff.ValueInCollectionB.First(),
                                out Catalog cusCaJg, additionResults, QdItemCompareResultTypes.Valid);
                            }
                        });
                    }
                });
                #endregion

                //非取消项目中属商务标缺少的清单项标记为新增
                Catalog rootCa = cusTemplateRoot.Catalog;
                changotemplates.ForEachOrNull((obj) =>
                {
                    if (obj is DocumentRoot)
                    {
                        DocumentRoot qd = obj as DocumentRoot;
                        // Goes through each document's catalog tree against the template's root
                        // catalog, marking items that have no counterpart.
                        GetNoValidItems(qd.Catalog, rootCa);
                    }
                });

                //整个清单的跟节点
                cusZfx = CreateCatalog(rootCa);
                //获取清单比较结果
                GetNodeCompareResult(matchedNodePairs, cusZfx);
                // Fills every copied catalog with the results whose TargetCatalog is that same
                // catalog object.
                CreateXmitems(cusZfx);
                if (this.ResultDatasource == null)
                    this.ResultDatasource = new List<CatalogDataModel>();

                // ResultDatasource is always replaced, so it ends up with exactly one entry for
                // this comparison.
                this.ResultDatasource = new List<CatalogDataModel>();

                // NewRenBHs takes the codes of the template root's own items only, not the items
                // of its sub-catalogs.
                this.ResultDatasource.Add(new CatalogDataModel()
                {
                    Catalog = cusZfx,
                    NewRenBHs = cusTemplateRoot.Catalog.XmItems.Select(i => i.BH).ToList()
                });
            }
        }

        /// <summary>
        /// 创建项目：针对清单增删改处理
        /// </summary>
        /// <param name="bInsert">业绩项目不存在</param>
        /// <param name="qdItemPerformance">历次项目清单内容</param>
        /// <param name="qdItemNow">商务标清单内容</param>
        /// <param name="cusCaJg">存储核查的分部</param>
        /// <param name="additionResults">存储核查后的显示和导航数据</param>
        /// <param name="qdItemCompareResultTypes">冲突类型</param>
        private void CreatesItem(bool bInsert, XmItem qdItemPerformance, XmItem qdItemNow, out Catalog cusCaJg, 
            ObservableCollection<QdItemCompareResult> additionResults, QdItemCompareResultTypes qdItemCompareResultTypes)
        {
            // When bInsert is true, the item and its catalog come from qdItemNow; otherwise they
            // come from qdItemPerformance. CompareCore passes the A item as qdItemPerformance and
            // the B item as qdItemNow.
            DocumentRoot cusTemplateRoot = QBEngine.Current.RequestService<IEditDocumentService>().Current;

            XmItem qdItem = (bInsert ? qdItemNow : qdItemPerformance);
            cusCaJg = (bInsert ? qdItemNow.Catalog : qdItemPerformance.Catalog);
            // There must be a bidder whose Document is the view model's SelectedDocument.
            // Otherwise First throws InvalidOperationException.
            ZYSJHeDuiResult bidderResult = new ZYSJHeDuiResult(Bidders.First(b => b.Document == _compareRationViewModel.SelectedDocument));
            bidderResult.XmItems = new ObservableCollection<XmItem>((bInsert ? new List<XmItem>() { qdItemNow } : new List<XmItem>() { qdItemPerformance }));
            // The bidder result gets the chosen item's own catalog. TargetCatalog below is always
            // the current template's root catalog instead.
            bidderResult.Catalogs.Add(cusCaJg);
            //追加单个项目
            additionResults.Add(new QdItemCompareResult
            {
                Value = qdItem, //清单内容
                ResultType = qdItemCompareResultTypes, //核查类型
                TargetCatalog = cusTemplateRoot.Catalog,  //目标分部 
                ZBDocument = this._compareRationViewModel.SelectedDocument,   //投标商务标 document
                BidderResult = bidderResult   // 解析数据的result 
            });
        }

        /// <summary>
        /// 收集清单树中不属于标准清单树的项目
        /// </summary>
        /// <param name="changeCA">非标清单树</param>
        /// <param name="standardCA">标准清单树</param>
        private void GetNoValidItems(Catalog changeCA, Catalog standardCA)
        {
            // Child catalogs are matched by MC, taking the first one with the same name. An
            // unmatched catalog has only its direct items marked inserted and extracted, and its
            // sub-catalogs are not visited. A matched one is searched recursively. Example: with
            // changes A/B/x and standard A/C, B is unmatched, so x is marked.
            foreach (Catalog item in changeCA.Catalogs)
            {
                Catalog standardItem = standardCA.Catalogs.Where(i => i.MC == item.MC).FirstOrDefault();
                if (standardItem == null)
                {
                    //补充项相关信息
                    foreach (var xmitem in item.XmItems)
                    {
                        xmitem.State = XmItemStates.Inserted;
                        xmitem.当前工程提取 = true;
                    }
                }
                else
                    GetNoValidItems(item, standardItem);
            }
        }

        /// <summary>
        /// 深度复制分部及其下的清单分部
        /// </summary>
        /// <param name="rootCa"></param>
        /// <returns></returns>
        public Catalog CreateCatalog(Catalog rootCa)
        {
            //普通分部对象统一命名
            if (rootCa.MC == ConstantCataory.PECATAGORY)
                rootCa.MC = ConstantCataory.PECATAGORY + Guid.NewGuid().ToString();
            //返回新创建的分部对象
            Catalog ca = new Catalog { MC = rootCa.MC, Catalogs = new List<Catalog>(), XmItems = new List<XmItem>() };
            // Children are copied recursively in order, keeping only MC and the tree shape. A
            // source catalog named exactly PECATAGORY is renamed in place with a new GUID suffix
            // before it is copied, so the source and its copy share that unique name.
            foreach (Catalog item in rootCa.Catalogs)
            {
                ca.Catalogs.Add(CreateCatalog(item));
            }
            return ca;
        }

        /// <summary>
        /// 向item录入清单项
        /// </summary>
        /// <param name="pcatalog"></param>
        private void CreateXmitems(Catalog pcatalog)
        {
            // Results are matched to the catalog by reference. Contains stops the same item from
            // being added twice when several results point to it.
            QdItemCompareResult[] foundResults = _qdItemsCompareResults.FindAll(i => i.TargetCatalog == pcatalog).ToList().ToArray();
            foreach (var foundResult in foundResults)
            {
                if (!pcatalog.XmItems.Contains(foundResult.Value))
                {
                    pcatalog.XmItems.Add(foundResult.Value);
                }
            }
            // Goes on depth first into every child catalog.
            pcatalog.Catalogs.ForEach((i) =>
            {
                CreateXmitems(i);
            });
        }
    }
}
