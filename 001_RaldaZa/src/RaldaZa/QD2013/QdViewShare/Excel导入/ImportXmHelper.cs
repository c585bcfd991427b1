/*
 * Carries the state of one Excel import into a document catalog and runs the import together with
 * the recalculation that follows it. ImportRows runs the XM, FXCOL and RATION passes through
 * ImportExcelUtils with this helper as context, then recomputes the catalog's items, auxiliary
 * material quantities and totals from the top down; Import runs a single pass and then rebuilds
 * integral items. Both bracket the import with BeginLoad and EndLoad and finish by sending a
 * document-modified event whose flags depend on ListType. TryPush finds a catalog by name, type
 * and code, or creates one for new-class rows, and keeps it in _curCatalog.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.Excel导入
{
    public class ImportXmHelper : IDisposable
    {
        private bool _isMatchCatalog;
        private GcCatalog _startGcCatalog;
        private GcCatalog _destCatalog;
        private XmListType _listType;
        private IDocumentWorkspace _ws;
        private long _defXxjIdx;
        private long _defJxtbIdx;

        public bool IsMatchCatalog
        {
            get { return _isMatchCatalog; }
            set { _isMatchCatalog = value; }
        }
        public GcCatalog StartGcCatalog
        {
            get { return _startGcCatalog; }
            set { _startGcCatalog = value; }
        }

        public GcCatalog DestCatalog
        {
            get { return _destCatalog; }
            set { _destCatalog = value; }
        }

        public XmListType ListType
        {
            get { return _listType; }
            set { _listType = value; }
        }

        public IDocumentWorkspace Workspace
        {
            get { return _ws; }
            set { _ws = value; }
        }

        /// <summary>
        /// Only drops references so the catalogs and workspace are no longer held; nothing else is
        /// disposed in turn.
        /// </summary>
        public void Dispose()
        {
            StartGcCatalog = null;
            DestCatalog = null;
            _curCatalog = null;
            Workspace = null;
        }

        /// <summary>
        /// Wraps the rebuild in a wait dialog and pairs each BeginEdit status call with its EndEdit
        /// call. When StartGcCatalog is set, measure and base-bill integral items are built for it
        /// and its cache is cleared; when it is not set, JsXmIntegralByPipei runs instead.
        /// </summary>
        private void Init()
        {
            using (IWaitDialogChanger wait = CxXxjHelper.GetWaitDialog())
            {
                DraftingDocumentHelper.BeginEditRibbonStatus(GlobalDefine.NO_CATALOGS_工程);
                CalcPrice.BeginEditStatus(GlobalDefine.CATALOG_TO_BE_INSPECTED);

                XmsIntegralManager mgr = new XmsIntegralManager(Workspace.Document);
                mgr.InitAutoEvents();
                if (StartGcCatalog != null)
                {
                    mgr.CreateXmIntegral(StartGcCatalog, XmType.Measure, wait);
                    mgr.CreateXmIntegral(StartGcCatalog, XmType.BaseBill, wait);
                    StartGcCatalog.ClearXmIntegralCache();
                }
                else
                    mgr.JsXmIntegralByPipei(wait);
                mgr.DestoryAutoEvents();

                Workspace.SendEvent(EventUtils.Get(
                    EventUtils.EventId_DocModifyed,
                    ListType == XmListType.BaseBillItemList ?
                    // 修改了基础工程量.
                    DocChangeEventArgs.Type.MODIFIED_BASEBILL_FEE | DocChangeEventArgs.Type.NEW_GCL :
                    // 修改了工程量清单.
                    DocChangeEventArgs.Type.MODIFIED_FEE | DocChangeEventArgs.Type.NEW_GCL,
                    StartGcCatalog?.Table,
                    StartGcCatalog));

                DraftingDocumentHelper.EndEditRibbonStatus(GlobalDefine.NO_CATALOGS_工程);
                CalcPrice.EndEditStatus(GlobalDefine.CATALOG_TO_BE_INSPECTED);
            }
        }

        /// <summary>
        /// Every branch returns GetDestParent&lt;Gc_fbfx&gt;(), so ListType matters only inside
        /// that method.
        /// </summary>
        private GcCatalog GetDestCatalog()
        {
            switch (_listType)
            {
                case XmListType.MeasureItemList: return GetDestParent<Gc_fbfx>();
                case XmListType.BaseBillItemList: return GetDestParent<Gc_fbfx>();
                default:
                    return GetDestParent<Gc_fbfx>();
            }
        }

        /// <summary>
        /// Picks the item list that matches ListType: Xm_dd for measures, Xm_jc for base bills, and
        /// XmList otherwise. StartGcCatalog must be set.
        /// </summary>
        private XmList GetDestXmList()
        {
            switch (_listType)
            {
                case XmListType.MeasureItemList: return StartGcCatalog.Xm_dd;
                case XmListType.BaseBillItemList: return StartGcCatalog.Xm_jc;
                default:
                    return StartGcCatalog.XmList;
            }
        }

        /// <summary>
        /// For measure or base-bill lists the start catalog is returned as is. For other list types
        /// the lambda yields the catalog only when it is a T, and null otherwise.
        /// </summary>
        private GcCatalog GetDestParent<T>()
            where T : GcCatalog
        {
            if (ListType == XmListType.MeasureItemList || ListType == XmListType.BaseBillItemList)
                return StartGcCatalog;
            else
                return StartGcCatalog._(p =>
                {
                    if (p is T)
                        return p as T;
                    else
                        return null;
                });
        }

        private GcCatalog _curCatalog;

        /// <summary>
        /// Looks in DestCatalog for a catalog with the same name, an analysis type that matches
        /// typeName, and a Code equal to ration. Nothing more happens when one is found, or when
        /// the name is the start catalog's own and its YzPrjPartIndex is 0.
        /// </summary>
        private void TryPush(string name, string typeName, string ration)
        {
            ExcelImportType typeToFind = ImportExcelUtils.GetTypeByName(typeName);
            _curCatalog = DestCatalog._(p =>
            {
                return p.Name == name && ImportHelper.IsFxType(p, typeToFind) && ration == p.Code;
            });
            if (_curCatalog == null && ((StartGcCatalog.Name == name && StartGcCatalog.YzPrjPartIndex == 0) == false))
            {
                // When the name lookup succeeds, the out argument already assigns _curCatalog, so
                // this branch has an empty body. Rows of other types that find nothing leave
                // _curCatalog null.
                if (IsMatchCatalog && StartGcCatalog.ns((catas) => catas._should(p => p.Name == name, out _curCatalog)))
                { }
                else if (typeToFind == ExcelImportType.F1新增类核算分项)
                {
                    GcCatalog newGc = null;
                    Func<IMemento> a = () =>
                        {
                            newGc = GcCatalog.CreateGcCatalogByChildsType(DestCatalog.ChildsType);
                            newGc.had_task = true;
                            newGc.is_sum_mj = true;
                            newGc.is_group = false;
                            newGc.Name = name;
                            // Orders the new catalog after its parent; for example, a parent
                            // order_index of 5 gives 1000005.
                            newGc.order_index = DestCatalog.order_index + 1000000;
                            newGc.InitWithoutRation();
                            newGc.DefaultData = new byte[] { };
                            newGc.
                                _(p => p.may_be_move = true).
                                _(p => p.may_be_delete = true).
                                _(p => p.may_be_group = true).
                                _(p => p.may_add_sibling = true).
                                _(p => p.may_add_child = true).
                                _(p => p.may_sub_modify = true).
                                _(p => p.is_dhxm_kind = true);
                            return (IMemento)null;
                        };
                    // newGc is assigned only inside the action, so the Add below relies on With
                    // having run that action by the time it returns.
                    CDocumentModifyFactory.With(new CLocalModify().
                        ModifyObject(StartGcCatalog.XmList.__QdDocument).
                        ModifyAction(a));

                    DestCatalog.Gc_zgclList.Add(newGc);//新建项不能插入首行;
                    _curCatalog = newGc;
                }
            }
        }

        /// <summary>
        /// 导入行
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="wait"></param>
        /// <param name="tempConfig"></param>
        /// <returns></returns>
        public bool ImportRows(IEnumerable<CDataRow> rows, IWaitDialogChanger wait, IImportExcelConfigProxy tempConfig = null)
        {
            // Returns false, touching nothing, when there is no workspace or no document.
            if (Workspace == null || Workspace.Document == null)
                return false;
            Document doc = Workspace.Document; doc.BeginLoad();
            // The && chain stops at the first pass that returns false. The recalculation below
            // still runs, and the returned value reports only the passes.
            bool result = ImportExcelUtils.Import(this, rows, ExcelImportType.XM.ToString(), wait, tempConfig)
                && ImportExcelUtils.Import(this, rows, ExcelImportType.FXCOL.ToString(), wait, tempConfig)
                && ImportExcelUtils.Import(this, rows, ExcelImportType.RATION.ToString(), wait, tempConfig);
            doc.EndLoad();
            // Unlike Import, this path dereferences StartGcCatalog directly, so it must be set.
            XmsIntegralManager mgr = new XmsIntegralManager(StartGcCatalog.XmList.__QdDocument);
            mgr.InitAutoEvents();
            // Fbfx catalogs are aggregated with PARENT_NO_ROUND; every other table uses
            // ONLY_DIRECTLY_CHILDREN.
            int type = StartGcCatalog.Table == CatalogTable.Gc_fbfx ? XmIntegrationDef.PARENT_NO_ROUND :
                XmIntegrationDef.ONLY_DIRECTLY_CHILDREN  ;
            CalcPrice.JsXmKind(StartGcCatalog, false);

            //处理辅材工程量==========
            StartGcCatalog._EachChildren(p =>
            {
                p.Xm_fhclList._ForEach(fl =>
                {
                    // Truncates the coefficient to an int and formats it with two decimals; for
                    // example, 2.7 becomes "2.00" and 0 becomes ".00". When the stored formula
                    // text differs, the quantity is recalculated.
                    string newGcl = ((int)fl.gclxs).ToString(".00");
                    if (fl.gcl_formula != newGcl)
                    {
                        ((IGclsCalculator)fl).Js(false);
                    }
                });
            });

            // Item totals are recalculated before base-bill totals, both using the aggregation
            // type chosen above, and the auto events stay attached until both are done.
            CalcPrice.JsXmFromTop(StartGcCatalog, true, type, null);
            CalcPrice.BaseBillJsXmFromTop(StartGcCatalog, type);
            mgr.DestoryAutoEvents();

            Workspace.SendEvent(EventUtils.Get(
                EventUtils.EventId_DocModifyed,
                ListType == XmListType.BaseBillItemList ?
                // 修改了基础工程量.
                DocChangeEventArgs.Type.MODIFIED_BASEBILL_FEE | DocChangeEventArgs.Type.NEW_GCL :
                // 修改了工程量清单.
                DocChangeEventArgs.Type.MODIFIED_FEE | DocChangeEventArgs.Type.NEW_GCL,
                StartGcCatalog.Table,
                StartGcCatalog));
            return result;
        }

        /// <summary>
        /// 根据类型导入Excel数据
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="type"></param>
        /// <param name="wait"></param>
        /// <returns>发生了导入</returns>
        public bool Import(IEnumerable<CDataRow> rows, string type, IWaitDialogChanger wait, IImportExcelConfigProxy tempConfig = null)
        {
            // Uses the same guard and load bracket as ImportRows, but runs only the single pass
            // named by type.
            if (Workspace == null || Workspace.Document == null)
                return false;
            Document doc = Workspace.Document; doc.BeginLoad();
            bool result = ImportExcelUtils.Import(this, rows, type, wait, tempConfig);
            doc.EndLoad();
            XmsIntegralManager mgr = new XmsIntegralManager(doc);
            mgr.InitAutoEvents();
            // With no StartGcCatalog, JsXmIntegralByPipei runs instead, and the event below
            // carries a null table and a null catalog.
            if (StartGcCatalog != null)
            {
                mgr.CreateXmIntegral(StartGcCatalog, XmType.Measure, wait);
                mgr.CreateXmIntegral(StartGcCatalog, XmType.BaseBill, wait);
                StartGcCatalog.ClearXmIntegralCache();
            }
            else
                mgr.JsXmIntegralByPipei(wait);
            mgr.DestoryAutoEvents();

            Workspace.SendEvent(EventUtils.Get(
                EventUtils.EventId_DocModifyed,
                ListType == XmListType.BaseBillItemList ?
                DocChangeEventArgs.Type.MODIFIED_BASEBILL_FEE | DocChangeEventArgs.Type.NEW_GCL :
                DocChangeEventArgs.Type.MODIFIED_FEE | DocChangeEventArgs.Type.NEW_GCL,
                StartGcCatalog?.Table,
                StartGcCatalog));
            return result;
        }
    }
}
