using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RaldaZa.Framework;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;
using System.Linq;
using RaldaZa.QD2013.Model.工具类.SbHz;
using RaldaZa.QD2013.Model.控制价;
using Newtonsoft.Json;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程目录
    /// </summary>
    [Serializable()]
    public abstract class GcCatalog : CmElement, IElementEnumerable, IGcCatalogEnumerable, IEnumerable<GcCatalog>, ISetCalcedFalse, IAnalzeElement, ITargetValueElement
    {
        /// <summary>
        /// Filters match analysis elements by their runtime type.
        /// </summary>
        System.Type IAnalzeElement.ElementType
        {
            get { return this.GetType(); }
        }

        private static readonly List<string> _list = new List<string>();

        public List<EnvItemList> EnvItemlist = new List<EnvItemList>();

        public List<Zbmb> ZbTzmbSj;

        public GcCatalog()
        {
        }

        #region 抽象成员
        protected abstract IEnumerator<GcCatalog> GetEnumerator1();

        /// <summary>
        /// 子目录: the catalog's child catalogs (GcCatalog<T>.Catalogs), seen as GcCatalog. A copy:
        /// adding to it adds no child.
        /// </summary>
        public List<GcCatalog> Catalogs
        {
            get { return this.GetCatalogs().Cast<GcCatalog>().ToList(); }
        }

        /// <summary>
        /// Kind of the catalog: WORK for a unit work (Dwgc), GCLITEM for a work item (Fxgc, ZFxgc).
        /// </summary>
        public GcType GType
        {
            get { return this is Dwgc ? GcType.WORK : this is Fxgc ? GcType.GCLITEM : GcType.None; }
        }

        /// <summary>
        /// 类型: the catalog's level in the project tree.
        /// </summary>
        public CatalogType LX { get; set; }

        /// <summary>
        /// Ties a new catalog to a document before it is placed in the tree: with ChangeOwner the
        /// document becomes its owner, so Document finds it; the catalog takes the level lx.
        /// </summary>
        public void ChangeDocument(Document document, DocumentChange change, CatalogType lx)
        {
            if (change == DocumentChange.ChangeOwner)
                this.SetOwner(document);
            this.LX = lx;
        }

        /// <summary>
        /// Gives a new catalog its identifier (Ident), worked out by the caller from a base index.
        /// </summary>
        public void SetIdByBaseIndex(long baseIndex)
        {
            this.Ident = baseIndex;
        }

        /// <summary>
        /// Gives a new catalog its identifier (Ident) and its name.
        /// </summary>
        public void SetIdByBaseIndex(long baseIndex, string name)
        {
            this.Ident = baseIndex;
            this.Name = name;
        }

        /// <summary>
        /// The first child catalog; null when the catalog has none.
        /// </summary>
        public GcCatalog FirstChild
        {
            get { return this.GetCatalogs().Cast<GcCatalog>().FirstOrDefault(); }
        }

        /// <summary>
        /// 单项工程: the Dxgc catalogs at and below this catalog, in tree order.
        /// </summary>
        public List<Dxgc> Dxgcs
        {
            get { return this.CollectCatalogs<Dxgc>(); }
        }

        /// <summary>
        /// 单位工程: the Dwgc catalogs at and below this catalog, in tree order.
        /// </summary>
        public List<Dwgc> Dwgcs
        {
            get { return this.CollectCatalogs<Dwgc>(); }
        }

        /// <summary>
        /// 分项工程: the Fxgc catalogs at and below this catalog, in tree order.
        /// </summary>
        public List<Fxgc> Fxgcs
        {
            get { return this.CollectCatalogs<Fxgc>(); }
        }

        private List<TGcCatalog> CollectCatalogs<TGcCatalog>() where TGcCatalog : GcCatalog
        {
            var list = new List<TGcCatalog>();
            this.ForEachCatalogs<TGcCatalog>(list.Add, true, false);
            return list;
        }

        /// <summary>
        /// The project type (工程类型) the catalog stands for in a document's type catalog.
        /// </summary>
        public string TypeInfo { get; set; }

        /// <summary>
        /// The visibility of a sub-type changed: the catalog's values are calculated again.
        /// </summary>
        public void OnSubTypeVisiExpRchanged(object sender, EventArgs e)
        {
            SetCalcedFalse();
        }

        public abstract GcCatalog Add();

        public abstract void Add(GcCatalog catalog);

        public abstract IGcCatalogList GetCatalogs();

        public abstract GcCatalog Insert(int index);
        #endregion

        #region 字面量
        /// <summary>
        /// 当前选择ITEM
        /// </summary>
        [XmlIgnore]
        public XmItem CurItem { get; set; }
        /// <summary>
        /// 可以增加直措项目
        /// </summary>
        [XmlIgnore]
        public bool CanAddZcDe { get; set; }

        /// <summary>
        /// 开工准备
        /// </summary>
        public bool IsSQ { get; set; }
        public string YMC { get; set; }
        /// <summary>
        /// 是控制价
        /// </summary>
        public bool IsKZJ { get; set; }
        public string Var { get; set; }

        /// <summary>
        /// 是否虚拟目录
        /// </summary>
        public bool IsTempCatalog { get; set; } = false;
        /// <summary>
        /// 目录层级
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 是否允许一键归属到清单
        /// </summary>
        public bool CanGs { get; set; }

        /// <summary>
        /// 结算科目
        /// </summary>
        public string Jskj { get; set; }

        /// <summary>
        /// 是否核实
        /// </summary>
        public bool Verified { get; set; } = false;
        #endregion

        #region 定义
        [TreeInternalNode]
        public XmList XmItems
        {
            // Created on first read and owned by this catalog, as the child catalogs are.
            get { return _xmItems ?? (_xmItems = new XmList(this)); }
            set
            {
                _xmItems = value;
                // A list set here (as the reader sets it) is owned by this catalog too, so its items' Parent is the catalog.
                if (value != null)
                    value.SetOwner(this);
            }
        }
        private XmList _xmItems;
        #endregion
        #region IStoreInfoEnumerable 成员

        public override void ForEachStoreInfo(Action<IBaseStoreInfo> action, StoreElementType type)
        {
            #region
            // Parts that are null are skipped, except XmItems, which is always walked.
            if (this.PropItems != null)
            {
                action(this.PropItems);
            }
            if (this.DefPropItems != null)
            {
                action(this.DefPropItems);
            }
            if (this.Info != null)
            {
                action(this.Info);
            }
            // The per-discipline summary walk leaves out CalcInfo.
            if (type != StoreElementType.各专业汇总自身专业项)
            {
                if (this.CalcInfo != null)
                {
                    action(this.CalcInfo);
                }
            }
            if (this.YhCsKzjTable != null)
            {
                action(this.YhCsKzjTable);
            }

            this.XmItems.ForEachStoreInfo(item =>
            {
                if (type == StoreElementType.各专业汇总自身专业项)
                {
                    var gfxmtable = item.GFXMWorkInfo;
                    if (string.IsNullOrEmpty(gfxmtable.PropItems.JGLX))
                        item.GFXMWorkInfo = new GFXMWorkInfo();
                }
                action(item);
            }, type);
            #endregion
        }
        #endregion

        #region 专用方法
        /// <summary>
        /// 获取归属的dest
        /// </summary>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public GcCatalog GetDestCatalog(ElementType elementType)
        {
            // The walk is recursive and includes this catalog, so it can return itself. It returns
            // null when no catalog matches DestDir.
            return this.FindCatalog<GcCatalog>(elementType, p => p.ConstEquals(this.PropItems.DestDir), true);
        }
        /// <summary>
        /// 获取默认的
        /// </summary>
        /// <returns></returns>
        public FyTable GetDefaultTable()
        {
            #region 造价
            // Order of choice: the Mbfy table whose Rule equals the program rating system,
            // ignoring case; else the first table; else null.
            var tb = this.GetFyDeTableByRation(ProgMain.Program.RatingSystem);
            if (tb != null) return tb;
            if (this.FyTables.Count > 0) return this.FyTables[0];
            #endregion
            return null;
        }
        /// <summary>
        /// 根据mbid查到项目方案
        /// </summary>
        /// <param name="mbid"></param>
        /// <returns></returns>
        public FyTable GetFyDeTableByZMbid(string mbid)
        {
            return this.FindMbsyx(mbid.ZMBID());
        }
        /// <summary>
        /// 根据mbid查到项目方案
        /// </summary>
        /// <param name="mbid"></param>
        /// <returns></returns>
        public FyTable GetFyDeTableByMbId(string mbid)
        {
            return this.FindMbsyx(mbid);
        }
        /// <summary>
        /// 获取自身的能匹配的费用标准
        /// </summary>
        /// <returns></returns>
        public virtual string GetRealRation()
        {
            // CalcInfo.FSF is kept only when QdQuery knows rules for it. Otherwise, or without
            // CalcInfo, the program-wide rating system applies.
            if (this.CalcInfo != null)
            {
                var ration = this.CalcInfo.FSF;
                // 以前的地区标准保持原样
                if (QdQuery.GetQdrules(ration) != null) return ration;
            }
            return ProgMain.Program.RatingSystem;
        }
        /// <summary>
        /// Calls action on every catalog below this one (not on this one), depth first.
        /// </summary>
        public void ForEachDescendants(Action<GcCatalog> action)
        {
            foreach (var catalog in CatalogTreeEnumerator.Descendants(this))
            {
                action(catalog);
            }
        }

        /// <summary>
        /// Whether a catalog below this one matches: among all below it with isRecursion, else
        /// among its direct children.
        /// </summary>
        public bool Exists(Func<GcCatalog, bool> match, bool isRecursion)
        {
            if (isRecursion)
            {
                return CatalogTreeEnumerator.Descendants(this).Exists(p => match(p));
            }
            var children = this.GetCatalogs();
            if (children == null)
            {
                return false;
            }
            for (int i = 0; i < children.Count; i++)
            {
                if (children[i] != null && match(children[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 遍历所有目录
        /// </summary>
        public void ForEachCatalogs<TGcCatalog>(Action<TGcCatalog> loopAction, bool isRecursion, bool useWidthTraversal = true) where TGcCatalog : GcCatalog
        {
            #region
            // One list serves both orders. Breadth-first takes from the front and depth-first
            // takes from the back. This catalog itself is always visited first. Example: root A
            // with children B and C, where B has child D, gives A,B,C,D breadth-first and A,B,D,C
            // depth-first.
            var pending = new List<GcCatalog> { this };
            while (pending.Count > 0)
            {
                GcCatalog catalog;
                if (useWidthTraversal)
                {
                    catalog = pending[0];
                    pending.RemoveAt(0);
                }
                else
                {
                    catalog = pending[pending.Count - 1];
                    pending.RemoveAt(pending.Count - 1);
                }

                // Catalogs of another type are not passed to the action, but their children are
                // still walked.
                if (catalog is TGcCatalog)
                {
                    loopAction((TGcCatalog)catalog);
                }

                // Without recursion only this catalog is visited, and only if it is a TGcCatalog.
                if (!isRecursion) break;
                var children = catalog.GetCatalogs();
                // A null child list is treated as a leaf.
                if (children == null) continue;
                var items = children.Cast<GcCatalog>().ToList();
                if (!useWidthTraversal)
                {
                    // Children are pushed in reverse so the first child is popped first, which
                    // keeps depth-first in pre-order.
                    items.Reverse();
                }
                pending.AddRange(items);
            }
            #endregion
        }
        /// <summary>
        /// 列举目录
        /// </summary>
        /// <typeparam name="TGcCatalog"></typeparam>
        /// <param name="elementType"></param>
        /// <param name="loopAction"></param>
        /// <param name="isRecursion"></param>
        /// <param name="useWidthTraversal"></param>
        public void ForEachCatalogs<TGcCatalog>(ElementType elementType, Action<TGcCatalog> loopAction, bool isRecursion, bool useWidthTraversal = true) where TGcCatalog : GcCatalog
        {
            #region
            // ElementType.Catalog means no GType filter.
            if (elementType == ElementType.Catalog)
            {
                this.ForEachCatalogs(loopAction, isRecursion, useWidthTraversal);
                return;
            }

            // An element type with no mapping visits nothing.
            var type = Generation.ElementType(elementType);
            if (type == null) return;
            this.ForEachCatalogs<GcCatalog>(p =>
            {
                // A catalog must match both the mapped GType and the CLR type.
                if (type == p.GType && p is TGcCatalog)
                {
                    loopAction((TGcCatalog)p);
                }
            }, isRecursion, useWidthTraversal);
            #endregion
        }
        /// <summary>
        /// 找目录
        /// </summary>
        /// <typeparam name="TGcCatalog"></typeparam>
        /// <param name="elementType"></param>
        /// <param name="findFunc"></param>
        /// <returns></returns>
        public TGcCatalog FindCatalog<TGcCatalog>(ElementType elementType, Func<TGcCatalog, bool> findFunc, bool isRecursion) where TGcCatalog : GcCatalog
        {
            #region
            TGcCatalog result = null;
            this.ForEachCatalogs<TGcCatalog>(elementType, p =>
            {
                // The first match in breadth-first order is kept. The whole tree is still walked,
                // but findFunc is not called again once a match is found.
                if (result == null && findFunc(p))
                {
                    result = p;
                }
            }, isRecursion);
            return result;
            #endregion
        }
        /// <summary>
        /// 找目录
        /// </summary>
        /// <typeparam name="TGcCatalog"></typeparam>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public IEnumerable<TGcCatalog> FindCatalogs<TGcCatalog>(ElementType elementType, bool isRecursion) where TGcCatalog : GcCatalog
        {
            #region
            var list = new List<TGcCatalog>();
            this.ForEachCatalogs<TGcCatalog>(elementType, p => list.Add(p), isRecursion);
            return list;
            #endregion
        }
        /// <summary>
        /// 找目录
        /// </summary>
        /// <typeparam name="TGcCatalog"></typeparam>
        /// <param name="elementType"></param>
        /// <param name="findFunc"></param>
        /// <returns></returns>
        public IEnumerable<TGcCatalog> FindCatalogs<TGcCatalog>(ElementType elementType, Func<TGcCatalog, bool> findFunc, bool isRecursion) where TGcCatalog : GcCatalog
        {
            #region
            var list = new List<TGcCatalog>();
            this.ForEachCatalogs<TGcCatalog>(elementType, p =>
            {
                if (findFunc(p))
                {
                    list.Add(p);
                }
            }, isRecursion);
            return list;
            #endregion
        }
        /// <summary>
        /// 计算复位，清空项目的计算状态
        /// </summary>
        /// <param name="isEachXmItems"></param>
        public void SetCalcedFalse(bool isEachXmItems = true)
        {
            #region
            // Items nested under each item are always reset. isEachXmItems only decides whether
            // child catalogs are included.
            this.ForEachXmItems(xm => xm.Calced = false, true, isEachXmItems);
            #endregion
        }
        /// <summary>
        /// 生成计算状态复位的备忘
        /// </summary>
        /// <returns></returns>
        public IMemento GenSetCalcFalseMemento()
        {
            #region
            var mementos = new List<IMemento>();
            this.ForEachXmItems(xm =>
            {
                // Only items that are currently calced are reset and give a memento (a
                // SetCalcedFalseMemento, whose undo restores nothing). With none, the group is
                // empty.
                if (xm.Calced)
                {
                    xm.Calced = false;
                    mementos.Add(new SetCalcedFalseMemento(this));
                }
            }, true, true);
            return new MementoGroup(mementos);
            #endregion
        }
        /// <summary>
        /// 设置项目计算状态
        /// </summary>
        /// <param name="calced"></param>
        /// <param name="isEachChidCatalog"></param>
        public void SetXmItemsCalcState(bool calced, bool isEachChidCatalog = false)
        {
            // Touches only the top-level items of each list, and only this catalog unless
            // isEachChidCatalog is set.
            this.ForEachXmLists(list => list.ForEach(p => p.Calced = calced), isEachChidCatalog);
        }
        #region GetHlItems
        /// <summary>
        /// 得到目录下所有的消耗量ITEM
        /// </summary>
        /// <param name="listType"></param>
        /// <param name="isChildHls"></param>
        /// <param name="isEachChidCatalog"></param>
        /// <returns></returns>
        public List<HLItem> GetHlItems(XmListType listType, bool isChildHls, bool isEachChidCatalog = true)
        {
            #region
            List<HLItem> list = new List<HLItem>();
            this.ForEachHlItems(p =>
            {
                // Items whose Zero() is true are left out.
                if (p.Zero() == false)
                {
                    list.Add(p);
                }
            }, listType, isChildHls, isEachChidCatalog);
            return list;
            #endregion
        }
        /// <summary>
        /// 得到目录下所有的消耗量ITEM
        /// </summary>
        /// <param name="isChildHls"></param>
        /// <param name="isEachChidCatalog"></param>
        /// <returns></returns>
        public List<HLItem> GetHlItems(bool isChildHls, bool isEachChidCatalog = true)
        {
            #region
            List<HLItem> list = new List<HLItem>();
            this.ForEachHlItems(p =>
            {
                if (p.Zero() == false)
                {
                    list.Add(p);
                }
            }, isChildHls, isEachChidCatalog);
            return list;
            #endregion
        }
        /// <summary>
        /// 得到预总工机械费用的hlitem
        /// </summary>
        /// <param name="isChildHls"></param>
        /// <param name="isEachChidCatalog"></param>
        /// <returns></returns>
        public List<HLItem> GetYzgjHlItems(bool isChildHls, bool isEachChidCatalog = true)
        {
            #region
            List<HLItem> list = new List<HLItem>();
            this.ForEachHlItems(p =>
                {
                    // Only main lists, with HLTYPE compared as the enum's name text.
                    if (p.HLTYPE == HlType.预总工机械费用.ToString() && !p.Zero())
                        list.Add(p);
                }, XmListType.IsMain, isChildHls, isEachChidCatalog);
            return list;
            #endregion
        }
        #endregion
        /// <summary>
        /// 利用ForeachXmItems
        /// </summary>
        /// <param name="listType"></param>
        /// <param name="isChildXms"></param>
        /// <param name="isEachChidCatalog"></param>
        /// <returns></returns>
        public List<XmItem> GetXmItems(XmListType listType, bool isChildXms, bool isEachChidCatalog = true)
        {
            #region
            List<XmItem> list = new List<XmItem>();
            this.ForEachXmItems(item => list.Add(item), listType, isChildXms, isEachChidCatalog);

            return list;
            #endregion
        }
        /// <summary>
        /// 利用ForeachXmItems
        /// </summary>
        /// <param name="isChildXms"></param>
        /// <param name="isEachChidCatalog"></param>
        /// <returns></returns>
        public List<XmItem> GetXmItems(bool isChildXms, bool isEachChidCatalog = true)
        {
            #region
            List<XmItem> list = new List<XmItem>();
            this.ForEachXmItems(item => list.Add(item), isChildXms, isEachChidCatalog);
            return list;
            #endregion
        }

        #region ForEach Items
        /// <summary>
        /// 遍历GcHlItem的方法
        /// </summary>
        /// <param name="loopAction"></param>
        /// <param name="isChildHls"></param>
        /// <param name="isEachChidCatalog"></param>
        public void ForEachHlItems(Action<HLItem> loopAction, bool isChildHls, bool isEachChidCatalog = false)
        {
            #region
            this.ForEachHlItems(loopAction, XmListType.All, isChildHls, isEachChidCatalog);
            #endregion
        }
        /// <summary>
        /// 遍历GcHlItem的方法
        /// </summary>
        /// <param name="loopAction"></param>
        /// <param name="listType"></param>
        /// <param name="isChildHls"></param>
        /// <param name="isEachChidCatalog"></param>
        public void ForEachHlItems(Action<HLItem> loopAction, XmListType listType, bool isChildHls, bool isEachChidCatalog = false)
        {
            #region
            // Nested items are always walked. isChildHls only decides whether nested HL items are
            // included.
            ForEachXmItems(xm =>
            {
                if (xm.HLItems != null)
                {
                    if (isChildHls)
                    {
                        xm.HLItems.ForEachElements(loopAction, true);
                    }
                    else
                    {
                        xm.HLItems.ForEach(loopAction);
                    }
                }
            }, listType, true, isEachChidCatalog);
            #endregion
        }
        #endregion
        /// <summary>
        /// 遍历XMLIST
        /// </summary>
        /// <param name="loopAction"></param>
        /// <param name="isRecursion"></param>
        /// <param name="isEachChidCatalog"></param>
        public void ForEachXmItems(Action<XmItem> loopAction, bool isRecursion, bool isEachChidCatalog = false)
        {
            #region
            this.ForEachXmItems(loopAction, XmListType.All, isRecursion, isEachChidCatalog);
            #endregion
        }
        /// <summary>
        /// 遍历指定类型的项目
        /// </summary>
        /// <param name="loopAction"></param>
        /// <param name="listType"></param>
        /// <param name="isRecursion"></param>
        /// <param name="isEachChidCatalog"></param>
        public void ForEachXmItems(Action<XmItem> loopAction, XmListType listType, bool isRecursion, bool isEachChidCatalog = false)
        {
            #region
            this.ForEachXmLists(list =>
            {
                if (isRecursion)
                {
                    list.ForEachElements(loopAction, true);
                }
                else
                {
                    list.ForEach(loopAction);
                }
            }, listType, isEachChidCatalog);
            #endregion
        }

        /// <summary>
        /// XmList
        /// </summary>
        /// <param name="loopAction"></param>
        /// <param name="isEachChidCatalog"></param>
        public void ForEachXmLists(Action<XmList> loopAction, bool isEachChidCatalog = false)
        {
            #region
            ForEachXmLists(loopAction, XmListType.All, isEachChidCatalog);
            #endregion
        }
        /// <summary>
        /// XmList
        /// </summary>
        /// <param name="loopAction"></param>
        /// <param name="listType"></param>
        /// <param name="isEachChidCatalog"></param>
        public void ForEachXmLists(Action<XmList> loopAction, XmListType listType, bool isEachChidCatalog = false)
        {
            #region
            this.ForEachCatalogs<GcCatalog>(catalog =>
            {
                // The catalog's list is filtered by listType (its items' child items are reached
                // through them). XmListType.All skips the check.
                catalog.XmItems.ForEachAll(xmlist =>
                {
                    if (listType == XmListType.All || XmList.CheckListGjType(listType, xmlist.KindEnum))
                    {
                        loopAction(xmlist);
                    }
                });
            }, isEachChidCatalog);
            #endregion
        }
        /// <summary>
        /// 遍历FyList
        /// </summary>
        /// <param name="loopAction"></param>
        /// <param name="isRecursion"></param>
        /// <param name="isEachChidCatalog"></param>
        public void ForEachFyItems(Action<FyItem> loopAction, bool isRecursion, bool isEachChidCatalog = false)
        {
            #region
            this.ForEachFyItems(loopAction, FyTableType.FyAll, isRecursion, isEachChidCatalog);
            #endregion
        }
        /// <summary>
        /// 遍历FyList  
        /// </summary>
        /// <param name="loopAction"></param>
        /// <param name="listType"></param>
        /// <param name="isRecursion"></param>
        /// <param name="isEachChidCatalog"></param>
        public void ForEachFyItems(Action<FyItem> loopAction, FyTableType listType, bool isRecursion, bool isEachChidCatalog = false)
        {
            #region
            this.ForEachCatalogs<GcCatalog>(catalog =>
            {
                var fees = catalog.GetFyItems(listType);
                // Catalogs without a table of this type are skipped.
                if (fees != null)
                {
                    if (isRecursion)
                    {
                        fees.ForEachElements(loopAction, true);
                    }
                    else
                    {
                        fees.ForEach(loopAction);
                    }
                }
            }, isEachChidCatalog);
            #endregion
        }
        #endregion

        #region 费用相关开始 刷新费率
        /// <summary>
        /// 设置取费表
        /// </summary>
        /// <param name="keepAqwmsgf"></param>
        /// <param name="zy"></param>
        public virtual void QfThis(bool keepAqwmsgf = false,
                 string zy = "")
        {
            #region
            // The table bound through QdQuery is preferred, and the default table is used when
            // there is none.
            var tb = this.GetFyDe();
            if (tb == null)
            {
                tb = this.GetDefaultTable();
            }

            // Without a table or with an empty JFBL, nothing is marked.
            if (tb == null || string.IsNullOrEmpty(tb.JFBL)) return;
            var info = this.FyTables.GetListQfInfo();
            // A fee is marked only when no zy filter is given or the table's Zy equals it, and Mr
            // is empty. This only ever sets Qf to true and never clears it.
            if ((string.IsNullOrEmpty(zy) || info.Zy == zy) && (string.IsNullOrEmpty(info.Mr)))
            {
                var result = QdQuery.FindMbsyxByDfsy(tb.SY, this.FyTables);
                if (result != null)
                {
                    info.Qf = true;
                }
            }

            #endregion
        }
        /// <summary>
        /// 获取当前定额费率表
        /// </summary>
        /// <returns></returns>
        public FyTable GetFyDe()
        {
            #region
            return QdQuery.FindQfBoundMbsyx(this, this.FyTables);
            #endregion
        }
        /// <summary>
        /// 按费用标准获取定额费率表
        /// </summary>
        /// <returns></returns>
        private FyTable GetFyDeTableByRation(string ration)
        {
            #region
            var item = this.FyTables.Find(p =>
            {
                if (p.FyType != FyTableType.Mbfy)
                {
                    return false;
                }

                if (!p.Rule.Equals(ration, StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }

                return true;
            });
            return item;
            #endregion
        }
        /// <summary>
        /// 设置子节点
        /// </summary>
        /// <param name="keepAqwmsgf"></param>
        /// <param name="zy"></param>
        public void Qf(bool keepAqwmsgf = false, string zy = "")
        {
            #region
            // Includes this catalog and every descendant, breadth-first.
            this.ForEachCatalogs<GcCatalog>(p =>
            {
                p.QfThis(keepAqwmsgf, zy);
            }, true);
            #endregion
        }
        /// <summary>
        /// 规则改变时重置费率表
        /// </summary>
        /// <param name="isCustomFlModify"></param>
        public virtual void ResetFyTableFl(bool isCustomFlModify = false)
        {
            #region
            this.AllowAutoFl = true;
            // New catalogs keep their calc state. Existing ones must recompute because rates are
            // re-initialized below.
            if (!this.IsNew)
                SetXmItemsCalcState(false); // 影响项目型循环表达式取数
            if (this.GType == GcType.GCLITEM && !this.IsNew)
            {
                // Only the first Mbfy table and, within it, only the first HL item are reset.
                var decData = this.FyTables.Find(p => p.FyType == FyTableType.Mbfy);
                if (decData != null && decData.FyItems.Count > 0)
                {
                    var targetdata = decData.FyItems.Find(p => p.HL);
                    if (targetdata != null)
                    {
                        targetdata.SetCalcedFalse();
                    }
                }
            }

            this.FyTables.ForEach(table => table.ForEachFyItems(p =>
               {
                   if (p.FlOnUse != null)
                   {
                       // Rates on HL charge items keep their values, and every other rate in use
                       // is re-initialized.
                       if (p.FlOnUse.IsHl() && p.IsQfItem())
                           return;
                       p.FlOnUse.Init();
                   }
               }));
            #endregion
        }
        /// <summary>
        /// 判断费用表是否为清单计价
        /// </summary>
        /// <returns></returns>
        public virtual bool IsQdjj()
        {
            #region
            return true;
            #endregion
        }
        /// <summary>
        /// 判断费用表是否为定额计价
        /// </summary>
        /// <returns></returns>
        public virtual bool IsDejj()
        {
            #region
            return false;
            #endregion
        }
        #region 获取列表

        /// <summary>
        /// 得到指定类型的项目列表
        /// </summary>
        /// <returns></returns>
        public virtual XmList GetXmItems(XmListType type)
        {
            #region
            return XmList.GetXmList(this, type);
            #endregion
        }
        /// <summary>
        /// 得到项目列表
        /// </summary>
        /// <returns></returns>
        public virtual XmList GetXmItems()
        {
            #region
            return XmList.GetXmList(this, false);
            #endregion
        }
        /// <summary>
        /// 找费用
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual FyList GetFyItems(FyListType type)
        {
            #region
            switch (type)
            {
                case FyListType.ItemFy:
                    return this.FyTables.FirstOrDefault(p => p.FyType == FyTableType.Mbfy)?.FyItems;
                case FyListType.ItemHl:
                    return this.FyTables.FirstOrDefault(p => p.SynTypeEnum == FeesType.HL)?.FyItems;
                case FyListType.MbfyHl:
                    // Requires a Mbfy table; unlike the two cases above, this one does not fall
                    // back to null.
                    return this.FyTables.First(p => p.FyType == FyTableType.Mbfy).ChildList.DataItems.FirstOrDefault(p => p.SynTypeEnum == FeesType.HL)?.FyItems;
                default:
                    // Any other list type throws, with the type name as the message.
                    throw new Exception(type.ToString());
            }
            #endregion
        }
        /// <summary>
        /// 找费用
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual FyList GetFyItems(FyTableType type)
        {
            #region
            return this.FyTables.FirstOrDefault(p => p.FyType == type)?.FyItems;
            #endregion
        }

        /// <summary>
        /// 得到表格的属性
        /// </summary>
        public GcPropList PropItems { get; set; }
        /// <summary>
        /// 得到表格的属性
        /// </summary>
        public GcPropList DefPropItems { get; set; }
        /// <summary>
        /// 得到文件信息
        /// </summary>
        public TempleteInfo Info { get; set; }
        /// <summary>
        /// 计算设置
        /// </summary>
        public CatalogCalcInfo CalcInfo { get; set; }
        /// <summary>
        /// 允许自动分离
        /// </summary>
        public bool AllowAutoFl { get; set; }

        public double FBXS { get; set; }

        /// <summary>
        /// 允许修改其他措施项目
        /// </summary>
        [XmlIgnore]
        public bool AllowModifyOtherCSXM { get; set; } = true;
        /// <summary>
        /// 允许修改其他费用
        /// </summary>
        [XmlIgnore]
        public bool AllowModifyOtherCost { get; set; } = true;

        public YhCsKzjList YhCsKzjTable { get; set; }
        public FyTableList FyTables { get; set; }

        /// <summary>
        /// 取费项: the catalog's fee-taking rows (a sub-item work's own fee rows; else its 综合单价 table's rows, null without one).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FyList FyItems
        {
            get
            {
                Fxgc fxgc = this as Fxgc;
                if (fxgc != null)
                    return fxgc.FyItems;
                return this.FyTables == null ? null : this.GetFyItems(FyTableType.FyZhdj);
            }
        }
        #endregion
        #endregion

        #region IEnumerable 接口实现
        IEnumerator<GcCatalog> IEnumerable<GcCatalog>.GetEnumerator()
        {
            return this.GetEnumerator1();
        }
        #endregion
        #region IForEachcatalogs 成员
        public override EnumerableType GetEType()
        {
            return EnumerableType.Catalog;
        }
        /// <summary>
        /// 获取费用标准
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetRations()
        {
            // The set drops duplicate rations, and its order is not that of the tables.
            var list = new HashSet<string>();
            list.Add(this.PropItems.FBFX);
            this.FyTables.ForEach(p => list.Add(p.Rule));
            return list;
        }
        /// <summary>
        /// 查找所有文件，作统计使用
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> TotalXmRations()
        {
            #region
            var list = new HashSet<string>();
            if (this.GType == GcType.WORK)
            {
                // Every WORK catalog is cast to Dwgc here, and the cast throws for any other type.
                var dwgc = (Dwgc)this;
                list.Add(dwgc.PropItems.JDDW0);
            }
            this.ForEachXmItems(xm => list.Add(xm.PropItems.FBFX), true);
            return list;
            #endregion
        }

        /// <summary>
        /// 获取所有用过的习题集ID
        /// </summary>
        /// <returns></returns>
        public HashSet<long> GetUsedXxjIds()
        {
            #region
            var ids = new HashSet<long>();
            this.ForEachCatalogs<GcCatalog>(catalog =>
                {
                    catalog.AllProps.Foreach(p =>
                        {
                            // Zero means no id and is not collected.
                            if (p.XESY != 0)
                                ids.Add(p.XESY);
                        });
                }, true, true);
            return ids;
            #endregion
        }

        /// <summary>
        /// 获取所有用过的建筑图ID
        /// </summary>
        /// <returns></returns>
        public HashSet<long> GetUsedJxtbIds()
        {
            #region
            var ids = new HashSet<long>();
            this.ForEachCatalogs<GcCatalog>(catalog =>
            {
                catalog.AllProps.Foreach(p =>
                {
                    if (p.JZTBSY != 0)
                        ids.Add(p.JZTBSY);
                });
            }, true, true);
            return ids;
            #endregion
        }

        /// <summary>
        /// 习题集附注判断
        /// </summary>
        public bool IsFuZhuoXXJ()
        {
            #region
            // Returns false when LJSD is empty or not found in the file list.
            if (string.IsNullOrEmpty(this.LJSD))
                return false;
            var val = XxjListExtension.XxjFileList.FirstOrDefault(p => p.Mbid == this.LJSD);
            if (val == null)
                return false;
            return val.IsFz;
            #endregion
        }
        #endregion

        #region PropItems定位管理
        /// <summary>
        /// 子项目列表
        /// </summary>
        public override IElementList GetChildElementList(bool isNew = false)
        {
            #region
            // WORK catalogs and catalogs carrying a control-price table refuse a child list by
            // throwing.
            if (this.GType == GcType.WORK) throw new Exception(ElementExceptionString.AllCatalogDisableChildAndway);
            if (this.YhCsKzjTable != null) throw new Exception(ElementExceptionString.YhCsKzjTableDisableChildAndway);
            if (this.PropItems != null)
            {
                var list = new GcCatalog[] { this };
                // For a new catalog, the template engine is initialized on this catalog and all
                // descendants before QfOrSynCatalog runs on this one.
                if (isNew)
                {
                    this.ForEachCatalogs<GcCatalog>(p => TemplateEngineHelper.InitGcCatalogInTemplateEngine(p),
                        true);
                }
                TemplateEngineHelper.QfOrSynCatalog(list, this.PropItems.XMTZ);
            }

            return this.XmItems;
            #endregion
        }
        public T NewItem<T>() where T : GcCatalog
        {
            return NewGcCatalog<T>(0);
        }

        /// <summary>
        /// A new catalog of type T whose Ident is the base index given.
        /// </summary>
        private static T NewGcCatalog<T>(long baseIndex) where T : GcCatalog
        {
            var catalog = Activator.CreateInstance<T>();
            catalog.SetIdByBaseIndex(baseIndex);
            return catalog;
        }

        public virtual Type GetItemType()
        {
            return this.GetType();
        }
        /// <summary>
        /// 找取费表
        /// </summary>
        /// <returns></returns>
        public virtual FlTable GetFlTable()
        {
            // Needs PropItems.BGFL.SYX to be set.
            var sy = this.PropItems.BGFL.SYX.SY;
            return this.FlTable.GetFl(sy);
        }
        #endregion

        #region 名字动态获取
        /// <summary>
        /// 上级单位工程
        /// </summary>
        public GcCatalog ParentDirectory()
        {
            #region
            // Goes exactly two levels up and requires that grandparent to be a WORK catalog. It
            // throws in every other case and searches no further. Example: WORK node W over node A
            // over this returns W; if W were the direct parent, it throws.
            var p = this.Parent as GcCatalog;
            if (p != null)
            {
                var dir = p.Parent as GcCatalog;
                if (dir != null)
                {
                    if (dir.GType == GcType.WORK) return dir;
                }
            }
            throw new Exception(ElementExceptionString.HandleICatalogError);
            #endregion
        }

        /// <summary>
        /// 根据索引查找费用表
        /// </summary>
        /// <param name="sy"></param>
        /// <returns></returns>
        public FyTable FindMbsyx(long sy)
        {
            #region
            return this.FyTables.FirstOrDefault(p => p.SY == sy);
            #endregion
        }

        /// <summary>
        /// 反向取省份
        /// </summary>
        public string ReversalProvince(bool isSelf = true)
        {
            #region
            // With isSelf false the walk starts at the parent. The nearest non-empty Province
            // wins, and an empty string means none was found.
            var catalog = isSelf ? this : this.Parent as GcCatalog;
            while (catalog != null)
            {
                if (catalog.Info != null && !string.IsNullOrEmpty(catalog.Info.Province))
                    return catalog.Info.Province;
                catalog = catalog.Parent as GcCatalog;
            }
            return string.Empty;
            #endregion
        }

        /// <summary>
        /// 反向取定额标准
        /// </summary>
        public string ReversalRation(bool isSelf = true)
        {
            #region
            // The nearest non-empty Ration wins, with the same start rule as ReversalProvince.
            var catalog = isSelf ? this : this.Parent as GcCatalog;
            while (catalog != null)
            {
                if (catalog.Info != null && !string.IsNullOrEmpty(catalog.Info.Ration))
                    return catalog.Info.Ration;
                catalog = catalog.Parent as GcCatalog;
            }
            return string.Empty;
            #endregion
        }

        /// <summary>
        /// 反向取清单标准
        /// </summary>
        public string ReversalListting()
        {
            #region
            var catalog = this;
            while (catalog != null)
            {
                if (catalog.Info != null && !string.IsNullOrEmpty(catalog.Info.Listting))
                    return catalog.Info.Listting;
                catalog = catalog.Parent as GcCatalog;
            }
            return string.Empty;
            #endregion
        }

        /// <summary>
        /// 反向取模板ID
        /// </summary>
        public string ReversalMbid()
        {
            #region
            var catalog = this;
            while (catalog != null)
            {
                if (catalog.Info != null && !string.IsNullOrEmpty(catalog.Info.MBID))
                    return catalog.Info.MBID;
                catalog = catalog.Parent as GcCatalog;
            }
            return string.Empty;
            #endregion
        }

        /// <summary>
        /// 上级目录的模板ID
        /// </summary>
        public string ParentMbid()
        {
            #region
            // Skips this catalog's own Info and starts from the parent.
            var parent = this.Parent as GcCatalog;
            if (parent == null) return string.Empty;
            return parent.ReversalMbid();
            #endregion
        }

        /// <summary>
        /// 反向取模板名称
        /// </summary>
        public string ReversalMbMc()
        {
            #region
            var catalog = this;
            while (catalog != null)
            {
                if (catalog.Info != null && !string.IsNullOrEmpty(catalog.Info.MBMC))
                    return catalog.Info.MBMC;
                catalog = catalog.Parent as GcCatalog;
            }
            return string.Empty;
            #endregion
        }

        /// <summary>
        /// 反向递归父元素习题集
        /// </summary>
        public long ReversalXxjSy()
        {
            #region
            var catalog = this;
            while (catalog != null)
            {
                // Only positive XESY values count, and 0 means none was found.
                if (catalog.PropItems != null && catalog.PropItems.XESY > 0)
                    return catalog.PropItems.XESY;
                catalog = catalog.Parent as GcCatalog;
            }
            return 0;
            #endregion
        }

        /// <summary>
        /// 反向递归父元素建筑图
        /// </summary>
        public long ReversalJxtbSy()
        {
            #region
            var catalog = this;
            while (catalog != null)
            {
                if (catalog.PropItems != null && catalog.PropItems.JZTBSY > 0)
                    return catalog.PropItems.JZTBSY;
                catalog = catalog.Parent as GcCatalog;
            }
            return 0;
            #endregion
        }

        /// <summary>
        /// 反向递归父元素习题集名称
        /// </summary>
        public string ReversalXxjMc()
        {
            #region
            var xxj = this.ReversalXxjSy().NumIns<XxjModelEntity>();
            return xxj != null ? xxj.XxjName : string.Empty;
            #endregion
        }

        /// <summary>
        /// 反向递归父元素建筑图名称
        /// </summary>
        public string ReversalJxtbMc()
        {
            #region
            // long.MinValue marks "not found". jzTypes is keyed by the id as a string.
            var types = this.ReversalJxtbSy().GetItem(p => XmRunning.jzTypes.ContainsKey(p.ToString()), long.MinValue);
            if (types != long.MinValue)
                return XmRunning.jzTypes[types.ToString()];

            return string.Empty;
            #endregion
        }

        /// <summary>
        /// 反序遍历状态返回指定类型的属性值
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="name"></param>
        /// <param name="defaValue"></param>
        /// <param name="isReversal"></param>
        /// <returns></returns>
        public TValue GetRPropValue<TValue>(string name, TValue defaValue, bool isReversal = true)
        {
            #region
            // The nearest catalog whose prop has a non-empty VALUE decides, and NAME is matched
            // ignoring case. If that value fails to convert, defaValue is returned at once and
            // ancestors are not consulted. Example: "12.5" read as double gives 12.5, while "abc"
            // gives defaValue.
            var catalog = this;
            while (catalog != null)
            {
                if (catalog.PropItems != null)
                {
                    var prop = catalog.PropItems.Find(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                    if (prop != null && !string.IsNullOrEmpty(prop.Value))
                    {
                        try
                        {
                            return (TValue)Convert.ChangeType(prop.Value, typeof(TValue));
                        }
                        catch
                        {
                            return defaValue;
                        }
                    }
                }
                // With isReversal false only this catalog is read.
                if (!isReversal) break;
                catalog = catalog.Parent as GcCatalog;
            }
            return defaValue;
            #endregion
        }

        /// <summary>
        /// 用估算量
        /// </summary>
        /// <param name="isReversal"></param>
        /// <returns></returns>
        public double GetDwsl(bool isReversal = true)
        {
            #region
            // GSL is read with inheritance. A missing, unconvertible, zero or negative value all
            // land below. Example: GSL "0" with JSGFXM Yes and BBYCZ "3.2" gives 3.2.
            var rate = GetRPropValue("GSL", 0.0d, isReversal);
            if (rate <= 0)
            {
                // BBYCZ is the fallback only when JSGFXM is Yes and BBYCZ is non-empty. Otherwise
                // the result is 0.
                if (this.PropItems.JSGFXM == ConfirmedStatus.Yes)
                {
                    if (!string.IsNullOrEmpty(this.PropItems.BBYCZ))
                        return this.PropItems.BBYCZ.ToDouble();
                }

                return 0.0d;
            }

            return rate;
            #endregion
        }

        /// <summary>
        /// 反向取属性
        /// </summary>
        /// <param name="showHideProp"></param>
        /// <returns></returns>
        public List<GcProp> ReversalProps(bool showHideProp = true)
        {
            #region
            // Own props come first, then each ancestor's, and props with the same NAME are all
            // kept.
            var gcprops = new List<GcProp>();
            var catalog = this;
            while (catalog != null)
            {
                if (catalog.PropItems != null)
                {
                    foreach (var prop in catalog.PropItems)
                    {
                        if (showHideProp || !prop.IsHide)
                            gcprops.Add(prop);
                    }
                }
                catalog = catalog.Parent as GcCatalog;
            }
            return gcprops;
            #endregion
        }

        /// <summary>
        /// GetAllProps
        /// </summary>
        /// <returns></returns>
        public List<GcProp> GetPorps()
        {
            #region
            var gcprops = new List<GcProp>();
            var catalog = this;
            while (catalog != null)
            {
                if (catalog.PropItems != null)
                {
                    var list = catalog.PropItems.ToList();
                    // Each level is reversed. Example: self [a,b] and parent [c,d] give b,a,d,c.
                    list.Reverse();
                    gcprops.AddRange(list);
                }
                catalog = catalog.Parent as GcCatalog;
            }
            return gcprops;
            #endregion
        }

        /// <summary>
        /// 反向查询所有属性
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="isReversal"></param>
        /// <param name="isSelf"></param>
        /// <returns></returns>
        public IEnumerable<GcProp> GetProps(GcPropKind kind = GcPropKind.All, bool isReversal = true, bool isSelf = true)
        {
            #region
            // The first prop found for each NAME wins, so the nearest catalog overrides its
            // ancestors. NAME is compared with the dictionary's default comparer, which is
            // case-sensitive. TmpID is written on the prop objects themselves and holds the level
            // the prop was found at. Example: self 0, parent 1, grandparent 2; with isSelf false
            // the parent gets 0.
            var gcprops = new Dictionary<string, GcProp>();
            var idx = 0;
            var catalog = isSelf ? this : this.Parent as GcCatalog;
            while (catalog != null)
            {
                if (catalog.PropItems != null)
                {
                    foreach (var e in catalog.PropItems)
                    {
                        if (gcprops.ContainsKey(e.Name) == false && e.IsSameKind(kind))
                        {
                            e.TmpID = idx;
                            gcprops.Add(e.Name, e);
                        }
                    }
                }
                if (!isReversal) break;
                // The level counts up for every catalog walked, even one without PropItems.
                idx++;
                catalog = catalog.Parent as GcCatalog;
            }
            return gcprops.Values;
            #endregion
        }

        /// <summary>
        /// 获取当前行的企业管理费类别
        /// </summary>
        /// <returns></returns>
        public List<string> GetQyglfLbs()
        {
            #region
            var set = new List<string>();
            // Requires a Mbfy table. Codes are distinct and kept in first-seen order.
            var decData = this.FyTables.First(p => p.FyType == FyTableType.Mbfy);
            decData.ForEachFyItems(p =>
            {
                if (p.QyglfSet != null)
                {
                    #region
                    p.QyglfSet.ForEachItems(c =>
                    {
                        if (!set.Exists(code => c.GLQY.Equals(code)))
                        {
                            set.Add(c.GLQY);
                        }
                    });
                    #endregion
                }
            });

            return set;
            #endregion
        }
        #endregion

        #region 费用汇总
        /// <summary>
        /// 汇总下级目录的费用
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isClear"></param>
        public void FyHz(FyTableType type, bool isClear = true)
        {
            #region
            // A missing table of that type makes this do nothing.
            this.FyHz(this.FyTables.FirstOrDefault(p => p.FyType == type), isClear);
            #endregion
        }

        /// <summary>
        /// 设置审核工程量合价
        /// </summary>
        /// <param name="calcedInfo"></param>
        /// <returns></returns>
        public double SetSHJGCLHJ(ICalcedInfo calcedInfo)
        {
            #region
            // Sums the top-level items of this catalog and all descendant catalogs. A null
            // calcedInfo only skips storing the sum.
            var hj = this.GetXmItems(false).Sum(p => p.SHJGCLHJ);
            if (calcedInfo != null)
                calcedInfo.SHJGCLHJ = hj;
            return hj;
            #endregion
        }

        /// <summary>
        /// 按变量设置费用值
        /// </summary>
        /// <param name="type"></param>
        /// <param name="fyitemBL"></param>
        /// <param name="je"></param>
        public void SetFyValueByBl(FyTableType type, string fyitemBL, double je)
        {
            #region
            var fees = this.GetFyItems(type);
            if (fees == null) return;
            // The first item with a matching BL, ignoring case, is set. A missing table or item
            // changes nothing.
            var item = fees.FirstOrDefault(p => string.Equals(p.BL, fyitemBL, StringComparison.OrdinalIgnoreCase));
            if (item != null)
                item.ZDHJ = je;
            #endregion
        }

        /// <summary>
        /// 汇总下级目录的费用
        /// </summary>
        /// <param name="fytable"></param>
        /// <param name="isClear"></param>
        public void FyHz(FyTable fytable, bool isClear = true)
        {
            #region
            // Sums only the direct children's tables, so each child must already hold its own
            // totals. Items are matched by BL, ignoring case. Child items with no matching BL are
            // dropped, and if BL repeats in this table only the first match grows. Example: with
            // isClear, children holding A=10 and A=5 give A=15; with isClear false and an existing
            // 2, they give 17.
            if (fytable == null) return;
            if (isClear)
                fytable.FyItems.ForEach(p => p.ZDHJ = 0);
            var children = this.GetCatalogs();
            if (children == null) return;
            foreach (var catalog in children.Cast<GcCatalog>())
            {
                var child = catalog.GetFyItems(fytable.FyType);
                if (child == null) continue;
                foreach (var item in child)
                {
                    var target = fytable.FyItems.FirstOrDefault(p => string.Equals(p.BL, item.BL, StringComparison.OrdinalIgnoreCase));
                    if (target != null)
                        target.ZDHJ += item.ZDHJ;
                }
            }
            #endregion
        }

        /// <summary>
        /// 是否有设备汇总项
        /// </summary>
        /// <returns></returns>
        public bool HasSbHzItem()
        {
            return this.SbItems != null && this.SbItems.Count > 0;
        }

        /// <summary>
        /// 设备汇总
        /// </summary>
        [XmlIgnore]
        public SbItemList SbItems { get; set; }

        /// <summary>
        /// 深度遍历取所有属性
        /// </summary>
        /// <returns></returns>
        public GcPropList DeptTraversalProps()
        {
            #region
            var gcprops = new GcPropList();
            // Depth-first pre-order starting with this catalog. Duplicates by NAME are kept.
            this.ForEachCatalogs<GcCatalog>(p =>
            {
                if (p.PropItems != null)
                {
                    foreach (var prop in p.PropItems)
                    {
                        gcprops.Add(prop);
                    }
                }
            }, true, false);
            return gcprops;
            #endregion
        }

        /// <summary>
        /// 费率表
        /// </summary>
        public FlTable FlTable { get; set; }
        #endregion

        /// <summary>
        /// 允许下调
        /// </summary>
        public bool AllowDownToAdjust { get; set; }

        #region 技术措施使用VIRTUALXM
        /// <summary>
        /// 获取主材列表
        /// </summary>
        /// <param name="dlzcType"></param>
        /// <returns></returns>
        public virtual ZpsClList GetDlzcItems(ZcListType dlzcType)
        {
            #region
            return null;
            #endregion
        }
        #endregion
        #region 检测取费表
        /// <summary>
        /// 重置分项工程安全文明费率
        /// </summary>
        public void ResetFxgcAqwmFl()
        {
            #region
            this.ForEachCatalogs<Fxgc>(p =>
                {
                    // Includes this catalog if it is a Fxgc.
                    p.AqwmTable.Fl.Init(false);
                    p.AqwmTable.Fl.ClearMemBer();
                }, true);
            #endregion
        }
        #endregion

        #region 下调判断
        public bool GetAllowDownToAdjust()
        {
            // When the flag is set, QdQuery is not asked.
            return blEnabledWhenFileExistBlock || QdQuery.AdjustTableEnable(this);
        }
        #endregion

        public virtual AnalzeElementType GetAnalzeElementType()
        {
            return this.XmItems.Count <= 0 ? AnalzeElementType.None : this.GType == GcType.WORK ? AnalzeElementType.Dw : AnalzeElementType.GcCatalog;
        }
        #region 系统位置
        /// <summary>
        /// 为XXJ的子类复写
        /// </summary>
        [XmlIgnore]
        public string DW
        {
            get { return string.Empty; }
        }
        #endregion

        public override double GetHjYl()
        {
            if (this.PropItems != null)
            {
                // Catalogs marked IsSQ report no quantity, and so does one without PropItems.
                if (this.IsSQ == false)
                    return this.PropItems.GCL;
            }
            return 0.0d;
        }
        public override double GetDwYl()
        {
            if (this.PropItems != null)
            {
                if (!this.IsSQ)
                    return this.PropItems.GCL;
            }
            return 0.0d;
        }
        #region 取值方式是否自定义
        public bool IsCustomAnalze { get; set; }
        ///<summary>
        ///招投标归属
        ///</summary>
        public string ZbGs { get; set; }
        public string ZbGsMc { get; set; }
        public string LJSD { get; set; }
        #endregion
        /// <summary>
        /// 需要判断为控制价过程文件的catalog
        /// </summary>
        public bool IsCsCatalog
        {
            get;
            set;
        }
        public bool IsOriCsCatalog { get; set; }
        /// <summary>
        /// 是否新建
        /// </summary>
        public bool IsNew { get; set; }
        public override bool GetExtPropValue(string name, ref object value)
        {
            #region
            // The base lookup goes first. Only when it fails is the name matched against
            // DynamPropPatern and its "Value" group looked up as a fee variable.
            var retValue = base.GetExtPropValue(name, ref value);
            if (!retValue)
            {
                var ret = ElementMenberNodes.DynamPropPatern.Match(name);
                if (ret.Success)
                {
                    var group = ret.Groups;
                    var fy = 0.0d;
                    retValue = this.GetFyByBl(group["Value"].Value, ref fy);
                    if (retValue)
                        value = fy;
                }
            }

            return retValue;
            #endregion
        }

        /// <summary>
        /// 扩展属性取费用
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool GetExtPropYlValue(string name, ref object value)
        {
            #region
            var retValue = false;
            var ret = ElementMenberNodes.DynamPropPatern.Match(name);
            if (ret.Success)
            {
                var group = ret.Groups;
                var fy = 0.0d;
                // Unlike GetExtPropValue, this uses the "Mode" group and never asks the base
                // class. value is changed only on success.
                retValue = this.GetFyByBl(group["Mode"].Value, ref fy);
                if (retValue)
                    value = fy;
            }

            return retValue;
            #endregion
        }
        #region 自定义定额计价费用
        /// <summary>
        /// 修正自定义费率表
        /// </summary>
        public void FixedCustomFl20180101()
        {
            #region
            // Applies only to GCLITEM catalogs that have CalcInfo and at least one fee table. The
            // basic fee table found by internal code must be Mbfy, and its Rule must differ from
            // QdRule.RULEGUID's real ration.
            if (this.GType == GcType.GCLITEM && this.CalcInfo != null && this.FyTables != null && this.FyTables.Count != 0)
            {
                var userFySy = 0L;
                if (this.FyTables.GetListQfInfo().GetBasicFeesBySy(ref userFySy))
                {
                    var fytable = this.FyTables.FindMicrocosmByInternalCode(userFySy);
                    if (fytable != null && fytable.FyType == FyTableType.Mbfy && !fytable.Rule.Equals(QdRule.RULEGUID.GetRealRation(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        // 初始化自定义分离表
                        this.FlTable = (FlTable)CalcInfo.FL.DeepClone();
                        // The local rate table stays tied to the fee table it was built for.
                        this.FlTable.Mbid0 = userFySy;
                        // GetRealRation keeps this value only when QdQuery has rules for it.
                        // Otherwise the program-wide rating system is used.
                        this.CalcInfo.FSF = "93C1F497-28E1-45D7-95BA-269DD22D0218";
                        this.CalcInfo.Zjfs = "-1";
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 控制价保存调整文件自动转换
        /// </summary>
        public void FixedZjfs_Yj20180502()
        {
            #region
            // Runs only for control-price catalogs. Each item's ZXBS is compared with this
            // catalog's ZXBS after both are rounded to ProjectGczjfsMinPrecision, so differences
            // below that precision count as equal.
            if (!this.IsKZJ) return;
            var ZXBS = Math.Round(this.ZXBS, QdQuery.ProjectGczjfsMinPrecision);
            QdQuery.ExeForeachByGcCatalog(this, (xm, scale) =>
                {
                    if (Math.Round(xm.ZXBS, QdQuery.ProjectGczjfsMinPrecision) != ZXBS)
                    {
                        this.ForeachFyDeTable(p =>
                        {
                            // Tables whose Rule matches QdRule.RULEGUID's real ration are left as
                            // they are.
                            if (!p.Rule.Equals(QdRule.RULEGUID.GetRealRation(), StringComparison.CurrentCultureIgnoreCase))
                            {
                                #region 按取费文件递归执行
                                var memento = new List<IMemento>();
                                if (QdQuery.CheckoutMemento(xm, fytable =>
                                     {
                                         if (fytable.IsDefaultMbfy)
                                         {
                                             // Only default Mbfy tables whose user money differs
                                             // from the table's ZJF at GczjfsMinPrecision are
                                             // converted. Returning true keeps the walk going
                                             // either way.
                                             if (Math.Round(QdQuery.GetUserMoney(p.SY, false, xm), QdQuery.GczjfsMinPrecision) != Math.Round(p.ZJF, QdQuery.GczjfsMinPrecision))
                                             {
                                                 #region 属性赋值
                                                 this.CalcInfo.Zjfs = "-1";
                                                 fytable.HIDE = false;
                                                 xm.ForeachFyItems(fyitem =>
                                                 {
                                                     if (fyitem.BlCanInput)
                                                     {
                                                         var temp = QdQuery.GetUserMoney("ZJFWZ", false, fyitem);
                                                         // The memento is taken before JSJGMoney is
                                                         // overwritten, so undo restores the old value.
                                                         memento.Add(fyitem.BeginMemento());
                                                         fyitem.JSJGMoney = temp;
                                                     }
                                                 }, true);
                                                 memento.Add(fytable.SetPropValue(t => t.HIDE, false));
                                                 memento.Add(fytable.SetPropValue(t => t.JSJG, p.ConvertString(QdQuery.GetUserMoney(p.SY, false, xm))));
                                                 #endregion
                                             }
                                         }
                                         return true;
                                     }, scale))
                                {
                                    var result = memento.StartGroup();
                                    // The grouped mementos are converted only once the item's
                                    // scale walk ends, not inside the callback.
                                    xm.EndExeForeachScale += () => PosData.ConvertImplicit(result);
                                }
                                #endregion
                            }
                        }, true);
                    }
                });
            #endregion
        }
        #endregion

        #region 刷新计算状态
        public void ReSetGpjHlCalcState()
        {
            #region
            // Only for existing GCLITEM catalogs. The first HL item of the first Mbfy table is
            // reset as in ResetFyTableFl.
            if (this.GType == GcType.GCLITEM && !this.IsNew)
            {
                var decData = this.FyTables.Find(p => p.FyType == FyTableType.Mbfy);
                if (decData != null && decData.FyItems.Count > 0)
                {
                    var targetdata = decData.FyItems.Find(p => p.HL);
                    if (targetdata != null)
                    {
                        targetdata.SetCalcedFalse();
                    }
                }
                if (decData != null)
                {
                    // Covers main lists in this catalog and all descendants, nested HL items
                    // included. Items whose Zero() is true are filtered out by GetHlItems and keep
                    // their state.
                    var hls = this.GetHlItems(XmListType.IsMain, true).Where(p => p.GpjHl).ToList();
                    if (hls != null)
                    {
                        #region 处理XM刷新处理
                        hls.ForEach(hl => hl.SetCalced(false, false));
                        #endregion
                    }
                }
            }
            #endregion
        }
        #endregion
        #region
        /// <summary>
        /// 取消单个清单的取费
        /// </summary>
        public void CancelDlQf()
        {
            #region
            if (this.FyTables == null) return;
            // Only the first Mbfy table is freed. Without fee tables nothing happens.
            var dl = this.FyTables.FirstOrDefault(p => p.FyType == FyTableType.Mbfy);
            if (dl != null)
            {
                dl.FreeFyDeTable();
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// 获得归属目录的模板ID
        /// </summary>
        public string ReversalDirMbid()
        {
            #region
            var root = this.ParentDirectory();
            while (root != null)
            {
                return root.Mbid;
            }
            
            return string.Empty;
            #endregion
        }

        /// <summary>
        /// 返回值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public double GetValue(AdjustValueType type)
        {
            #region
            return 0;
            #endregion

        }
        #region 招投标造价比对

        /// <summary>
        /// 导入方式
        /// </summary>
        public ExcelImportType ExcelImportType { get; set; }

        /// <summary>
        /// 调整系数
        /// </summary>
        public double TZXS { get; set; }

        /// <summary>
        /// 调整系数计算规则
        /// </summary>
        public string ExpTzxs { get; set; }

        /// <summary>
        /// 获取当前控制价的某一项值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public double GetBaseKzjValue(AdjustValueType type)
        {
            #region
            return this.FyTables.First(p => p.FyType == FyTableType.Mbfy).ZJF;
            #endregion

        }
        #region 计价扩展
        public virtual bool IsEmptyThis()
        {
            return this.XmItems.Count == 0 || this.IsEmpty();
        }

        /// <summary>
        /// 判断节点是否为空
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // A list counts as non-empty only when its Gcls is not exactly 0.
            return !this.XmItems.Exists(x => x.Gcls != 0);
        }
        /// <summary>
        /// 父级目录
        /// </summary>
        /// <returns></returns>
        public string GetValidZbMbMc()
        {
            var root = Parent;
            if (root == null) return string.Empty;
            return root.IsXmFaMc;
        }


        /// <summary>
        /// 获取工程量
        /// </summary>
        /// <returns></returns>
        public double GetDalrenorZbsl()
        {
            // Example: GczjfsValue 0 gives 1; otherwise Gcls of 12 gives 12.
            return this.GczjfsValue == 0 ? 1 : this.Gcls;
        }
        #endregion
        #endregion

        #region 非Item查找
        /// <summary>
        /// 根据变量名取费用
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool GetFyByBl(string name, ref double value)
        {
            #region
            // Needs fee tables, a non-empty name and a parent catalog, so a catalog without a
            // GcCatalog parent always returns false. value is left unchanged when nothing is
            // found.
            if (this.FyTables != null && !string.IsNullOrEmpty(name))
            {
                #region 根据名字
                var num = name.ToFyPropNameString();
                var container = this.Parent as GcCatalog;
                if (container != null)
                {
                    var tab = QdQuery.GetSpecialTable(this, container);
                    var item = tab.GetFYItem(num);
                    if (item != null)
                    {
                        value = item.ZDHJ;
                        return true;
                    }
                }
                #endregion
            }
            return false;
            #endregion
        }
        /// <summary>
        /// 从全局查找费用
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool GetFyByFxCatalog(string name, ref double value)
        {
            #region
            if (this.FyTables != null && !string.IsNullOrEmpty(name))
            {
                #region 根据名字
                var num = name.ToFyPropNameString();
                var mostTableitem = QdQuery.GetSpecialTable(this);
                if (mostTableitem != null)
                {
                    foreach (var item in mostTableitem)
                    {
                        // Returns the first item whose BH matches, ignoring case under the current
                        // culture.
                        if (item.BH.Equals(num, StringComparison.CurrentCultureIgnoreCase))
                        {
                            value = item.ZDHJ;
                            return true;
                        }
                    }
                }
                #endregion
            }
            return false;
            #endregion
        }
        #endregion

        public override void AfterPaste()
        {
            #region
            base.AfterPaste();
            // Pasted catalogs get the same custom-rate conversion as loaded ones, after the base
            // paste handling has run.
            this.FixedCustomFl20180101();
            #endregion
        }
        public GcPropList ZbPropItems { get; set; }
        public double AuditAmount { get; set; }

        [System.NonSerialized]
        private Document _docSet;

        /// <summary>
        /// The nearest Document above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Document Doc
        {
            get { return this._docSet ?? this.ReversalParent<Document>(false); }
            set { this._docSet = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string AXH { get; set; }
        public string AbsolutePosition { get; set; }
        public string AuditCertificate { get; set; }
        public string Auditor { get; set; }
        public string BM { get; set; }
        public string Bh { get; set; }
        public string BhMc { get; set; }
        public long CatalogIdent { get; set; }
        public string CreationAgency { get; set; }
        public string CreationCertificate { get; set; }
        public string CreationPerson { get; set; }
        public string DhxmId { get; set; }
        public string DispZylb { get; set; }
        public string DisplayString { get; set; }
        public int DzFlag { get; set; }
        public string ExpireDate { get; set; }
        public string FBFXBH { get; set; }
        public double FL { get; set; }
        public int FxFybl { get; set; }
        public string Gc { get; set; }
        public string Gc2 { get; set; }
        public string Gc3 { get; set; }
        public int Gcls { get; set; }
        public int GczjfsValue { get; set; }
        public XmListType HLCode { get; set; }
        public bool HasParent { get; set; }
        public bool HaveCalculate { get; set; }
        public string Id { get; set; }
        public bool IsBhsf { get; set; }
        public bool IsCalcProcedureAdded { get; set; }

        /// <summary>A change of the catalog a handler may refuse (删除: the catalog is deleted).</summary>
        public enum ItemChangedType { 删除, 删除其他类型 }

        [System.NonSerialized]
        private List<Func<GcCatalog, Xmlx, Xmlx, ItemChangedType, bool>> _changePreHandlers;

        /// <summary>Adds a handler asked before a change of the catalog (CanChange).</summary>
        public void AddRemoveChangePreHandler(Func<GcCatalog, Xmlx, Xmlx, ItemChangedType, bool> handler)
        {
            (_changePreHandlers ?? (_changePreHandlers = new List<Func<GcCatalog, Xmlx, Xmlx, ItemChangedType, bool>>())).Add(handler);
        }

        /// <summary>False when a handler refuses the change.</summary>
        public bool CanChange(ItemChangedType state)
        {
            return _changePreHandlers == null || _changePreHandlers.All(h => h(this, Xmlx, Xmlx, state));
        }

        /// <summary>The catalog's code (Bh) and its place among its siblings.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Xmlx Xmlx { get { return new Xmlx(this); } }
        public bool IsCatalogOrWork { get; set; }
        public bool IsCsFlml { get; set; }
        public bool IsDecompositionItems { get; set; }
        public bool IsDetailItem { get; set; }
        public bool IsGclb { get; set; }
        public bool IsOpen { get; set; }
        public bool IsVirtual { get; set; }
        public bool IsZcf { get; set; }
        public string ItemBM { get; set; }
        public string ItemCalNumber { get; set; }
        public string ItemName { get; set; }
        public decimal ItemNumber { get; set; }
        public double ItemPercent { get; set; }
        public string ItemUnits { get; set; }
        public double Jxfy { get; set; }
        public string LmValue { get; set; }
        public double Lwfy { get; set; }
        public string MainDmlbNames { get; set; }
        public string Mbid { get; set; }
        public string Mc { get; set; }
        public int NPic { get; set; }
        public double NodeKey { get; set; }
        public XmListType ParentCode { get; set; }
        public double Period { get; set; }
        public string ProjectTemplateXml { get; set; }
        public int RationIndex { get; set; }
        public double Rgfy { get; set; }
        public double Sbfy { get; set; }
        public string Self { get; set; }
        public string ShortMsg { get; set; }
        public System.Collections.Generic.List<string> UnitId { get; set; }
        public int YzPrjPartIndex { get; set; }
        public string ZJNodeID { get; set; }
        public double Zcfy { get; set; }
        public double Zjfy { get; set; }
        public bool had_task { get; set; }
        public bool is_group { get; set; }
        public bool is_sum_mj { get; set; }
        public int order_index { get; set; }
        public int 启用 { get; set; }
        public double Bgdw { get; set; }
        public bool IsCsxm { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsHaveDgYItem { get; set; }
        public bool IsLeaf { get; set; }
        public string ItemCode { get; set; }
        public string Selector { get; set; }
        public int TwoX { get; set; }

        // Amounts of the catalog that DalrenorGsFyItem copies into its fee row (same names as the
        // FyItem fields they fill); each keeps the value last set.
        public double XB { get; set; }
        public double JEBHS { get; set; }
        public double SJ { get; set; }
        public double ZZJSF { get; set; }
        public double SES { get; set; }

        /// <summary>
        /// Calculation kind of the catalog as an int (compared with CalcItemType values).
        /// </summary>
        public int GCType { get; set; }

        /// <summary>
        /// Every item of this catalog and its child catalogs, nested items included.
        /// </summary>
        public List<XmItem> SGetXmData()
        {
            return this.GetXmItems(true, true);
        }

        /// <summary>
        /// Every item of this catalog and its child catalogs in tree order: catalogs depth first,
        /// the items nested under an item before the item (the OfList walk of ForEachElements).
        /// </summary>
        [XmlIgnore]
        public IEnumerable<XmItem> AllSortedXmData
        {
            get
            {
                List<XmItem> list = new List<XmItem>();
                this.ForEachCatalogs<GcCatalog>(catalog =>
                {
                    if (catalog.XmItems != null)
                        catalog.XmItems.ForEachElements(xm => list.Add(xm), true);
                }, true, false);
                return list;
            }
        }

        /// <summary>
        /// Takes the item out of the list that holds it.
        /// </summary>
        public void DeleteOneData(XmItem xm)
        {
            IElementList list = xm.OwnerAsElementList();
            if (list != null)
                list.Remove(xm);
        }

        /// <summary>
        /// Puts xm into the list that holds after, right behind it.
        /// </summary>
        public void InsertGcDataAfter(XmItem xm, XmItem after)
        {
            IElementList list = after.OwnerAsElementList();
            list.Insert(list.IndexOf(after) + 1, xm);
        }

        /// <summary>
        /// Adds xm at the end of this catalog's items.
        /// </summary>
        public void InsertGcData(XmItem xm)
        {
            this.XmItems.Add(xm);
        }

        /// <summary>
        /// The top-level items of this catalog and its child catalogs; the items nested under
        /// each one are reached through it.
        /// </summary>
        [XmlIgnore]
        public List<XmItem> JgshItems
        {
            get { return this.GetXmItems(false, true); }
        }

        /// <summary>
        /// Numbering settings of the catalog (codes QdBmHelper skips).
        /// </summary>
        public GcCatalogSetting Setting { get; set; } = new GcCatalogSetting();

        /// <summary>
        /// Whether the value given is this catalog's code (BM), ignoring case; a DestDir names
        /// its catalog this way.
        /// </summary>
        public bool ConstEquals(string value)
        {
            return !string.IsNullOrEmpty(value) && string.Equals(this.BM, value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 造价系数 of the catalog (FixedZjfs_Yj20180502 compares it with each item's).
        /// </summary>
        public double ZXBS { get; set; }

        [NonSerialized]
        private CalcedFlag _calcedFlag;

        /// <summary>
        /// Which parts of this catalog's calculation are done (ProjectCalctor).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CalcedFlag CalcedFlag
        {
            get { return _calcedFlag ?? (_calcedFlag = new CalcedFlag()); }
        }

        /// <summary>
        /// A catalog the calculation walks: one not deleted.
        /// </summary>
        public bool CanBeCalculated()
        {
            return !Deleted;
        }

        /// <summary>
        /// The catalog holds a list of the kind with items in it.
        /// </summary>
        public bool HasXmList(XmListType type)
        {
            XmList list = GetXmItems(type);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// The fee info the catalog's calculated values go to (the unit-price info).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FyTableType ETypeFlag { get; set; } = FyTableType.FyZhdj;

        /// <summary>
        /// The catalog's lists of items the calculation walks first (its own list and those of its child catalogs).
        /// </summary>
        public List<XmList> YjCejList
        {
            get
            {
                List<XmList> lists = new List<XmList>();
                this.ForEachXmLists(lists.Add, true);
                return lists;
            }
        }

        /// <summary>
        /// The lists priced separately (单列); this model keeps none.
        /// </summary>
        public List<XmList> DlPdZcs
        {
            get { return new List<XmList>(); }
        }

        /// <summary>
        /// The items of the catalog's prefabricated-parts (预制构件) list.
        /// </summary>
        public List<XmItem> YzgjList
        {
            get { return this.GetXmItems(XmListType.Yzgj, false, false); }
        }

        /// <summary>
        /// The list of adjusted items (调整) whose quantities the calculation totals.
        /// </summary>
        public XmList NdTzList
        {
            get { return this.GetXmItems(XmListType.Tz); }
        }

        /// <summary>
        /// The adjusted quantities totalled by item code in the last calculation; null when none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        internal Dictionary<string, RaldaZa.QD2013.QDBusiness.计算.Common.ThTzTotalInfo> XmThTzMap { get; set; }

        /// <summary>
        /// Unmarks the items the last calculation marked (XmItem.IsXmTag).
        /// </summary>
        public void ClearXmTag()
        {
            this.GetXmItems(true, true).ForEach(p => p.IsXmTag = false);
        }

        /// <summary>
        /// Forgets the adjusted quantities the last calculation totalled.
        /// </summary>
        public void ClearOriginXmsValue()
        {
            this.XmThTzMap = null;
        }

        /// <summary>
        /// Drops the values the last calculation left on the catalog's lists.
        /// </summary>
        public void ClearCacheListInfo()
        {
            this.ForEachXmLists(list => list.CalcedInfo = null, true);
        }

        /// <summary>
        /// Takes the values of the catalog's calculation into calcedInfo (nothing when it is the catalog's own).
        /// </summary>
        public void GetCatalogCalcInfo(RaldaZa.QD2013.PrjCalc.CalcedInfo calcedInfo, FyTableType type, bool isClear, bool isAll)
        {
            if (calcedInfo == null || calcedInfo == this.CalcedInfo || this.CalcedInfo == null)
            {
                return;
            }
            foreach (IInfoItem item in this.CalcedInfo.GetInfoItems().ToList())
            {
                calcedInfo.AddValue(item.Name, item.Value);
            }
        }

        /// <summary>
        /// Marks the measure-fee rates of the catalog as brought up to date.
        /// </summary>
        public void UpdateCsFlInfos(bool isClear, object source)
        {
            this.CalcedFlag.CsFlCalced = true;
        }

        /// <summary>
        /// The 2023 material-rate ratios (RULE_IsMjz2023Number25); this model holds no such ratios.
        /// </summary>
        public void UpdateMjz2023ClFlBl(RaldaZa.QD2013.PrjCalc.PrjectRule rule)
        {
        }

        /// <summary>
        /// A catalog of the machine-special (机械专项) kind; this model has none.
        /// </summary>
        public bool IsJxzxCatalog()
        {
            return false;
        }

        /// <summary>
        /// The fee table of the given template id (MBID); null when there is none.
        /// </summary>
        public FyTable FindMbsyx(string mbid)
        {
            return this.FyTables.FirstOrDefault(p => p.MBID == mbid);
        }

        /// <summary>
        /// The first fee table that matches; null when there is none.
        /// </summary>
        public FyTable FindMbsyx(Func<FyTable, bool> match)
        {
            return this.FyTables.FirstOrDefault(match);
        }

        /// <summary>
        /// The price library (信息价) of the given file for this catalog's price lookups.
        /// </summary>
        public JgFileDb GetXxjJgFileDb(string dbFile, bool isLyXxj, bool isBcCl, bool isOnlyApplyLastestClxxj)
        {
            return new JgFileDb(dbFile);
        }

        /// <summary>
        /// The machine-shift (机械台班) price library for this catalog's price lookups.
        /// </summary>
        public JgFileDb GetJxTbJgFileDb()
        {
            return new JgFileDb(Xlib.JgJxTbDbFilePath);
        }

        /// <summary>
        /// Whether this catalog, or the nearest ancestor that says so, takes device prices from
        /// the price library (property IsLyDev).
        /// </summary>
        public bool GetIsLyDev()
        {
            return this.GetRPropValue("IsLyDev", false);
        }

        /// <summary>
        /// Set when the adjustment file is there: downward adjustment is then allowed without
        /// asking the rules (GetAllowDownToAdjust).
        /// </summary>
        public static bool blEnabledWhenFileExistBlock { get; set; }

        /// <summary>
        /// The catalog's property lists that are set: PropItems, then DefPropItems.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<GcPropList> AllProps
        {
            get { return new[] { this.PropItems, this.DefPropItems }.Where(p => p != null); }
        }

        [NonSerialized]
        private xmRowColTblWidth[] _tblWcWidths;

        [NonSerialized]
        private printStyle _printStyle;

        /// <summary>
        /// The column widths of the catalog's print table; null while none were laid out.
        /// </summary>
        public xmRowColTblWidth[] GetTblWcWidths()
        {
            return this._tblWcWidths;
        }

        /// <summary>
        /// The print style of the catalog's tables, made on first use.
        /// </summary>
        public printStyle GetPFfx()
        {
            return this._printStyle ?? (this._printStyle = new printStyle());
        }

        /// <summary>
        /// The width of the catalog's print table: the sum of its column widths (0 while none were
        /// laid out). isPrint is kept for the callers' form.
        /// </summary>
        public double GetPWidth(bool isPrint)
        {
            return this._tblWcWidths == null ? 0 : this._tblWcWidths.Sum(p => p.Width);
        }

        /// <summary>
        /// The actions that write the catalog's data of each kind when the project is written as a
        /// package (Document.WriteToAddtch), in order; KindWriteActionsAllocCaptionKinds holds the
        /// caption kind of each, at the same index.
        /// </summary>
        [XmlIgnore]
        public List<Action<System.IO.Stream>> KindWriteActions { get; } = new List<Action<System.IO.Stream>>();

        /// <summary>
        /// The caption kind of each action of KindWriteActions, at the same index.
        /// </summary>
        [XmlIgnore]
        public List<string> KindWriteActionsAllocCaptionKinds { get; } = new List<string>();

        /// <summary>
        /// The name the catalog is shown under in captions.
        /// </summary>
        public string GetCaptionName()
        {
            return this.Name;
        }
        // IAnalzeElement's analysis values (AnalzeElementValues): not an indicator, no divisions;
        // amount the catalog's HJ (its bill items'), quantity GetHjYl, feature factor TZXS.
        bool IAnalzeElement.Iszb { get { return false; } }
        bool IAnalzeElement.Fbcc { get { return false; } }
        List<FbfxEl> IAnalzeElement.fbfxElss { get { return AnalzeElementValues.FbfxEls(this); } }
        FyhzZbItem IAnalzeElement.GcFyhzZbItem { get { return AnalzeElementValues.ZbItem(this); } }
        double IAnalzeElement.JeForzb() { return HJ; }
        double IAnalzeElement.JeForzj() { return HJ; }
        double IAnalzeElement.SlForzb() { return GetHjYl(); }
        double IAnalzeElement.SlForzj() { return GetHjYl(); }
        double IAnalzeElement.ZBMJ() { return TZXS; }
        double IAnalzeElement.ZBMJZB() { return TZXS; }
        double IAnalzeElement.GetTotalValueAsFloat(Analyze.FeeProKey key, float baseValue, string name) { return AnalzeElementValues.TotalValue(this, baseValue, name); }
        string IAnalzeElement.ElementXmGuid { get { return GuidId; } }
        string IAnalzeElement.Group { get { return GetAnalzeElementType().ToString(); } }

        /// <summary>
        /// Calls the action on the quota fee tables (Mbfy) of this catalog and, with isRecursion,
        /// of its child catalogs.
        /// </summary>
        public void ForeachFyDeTable(Action<FyTable> action, bool isRecursion)
        {
            this.ForEachCatalogs<GcCatalog>(catalog =>
            {
                if (catalog.FyTables == null) return;
                foreach (var table in catalog.FyTables.Where(p => p.FyType == FyTableType.Mbfy).ToList())
                    action(table);
            }, isRecursion);
        }

        /// <summary>
        /// The ration table (定额库) the catalog's rations are looked up in: its ration standard
        /// (ReversalRation).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string TableName
        {
            get { return ReversalRation(); }
        }

        #region 材料汇总
        [NonSerialized]
        private 工具类.ClHz.HzJgList _hzJgList;

        /// <summary> The catalog a summary works on: the catalog itself. </summary>
        public GcCatalog InnerCatalog
        {
            get { return this; }
        }

        /// <summary> The summary kind of the catalog: fxgc for a Fxgc, danwei for a unit catalog, otherwise None. </summary>
        public XmListType GetXmListType()
        {
            return this is Fxgc ? XmListType.fxgc : this is 工具类.ClHz.Danwei ? XmListType.danwei : XmListType.None;
        }

        /// <summary> The summary results of the catalog (made on first read). </summary>
        public 工具类.ClHz.HzJgList getHzJgList()
        {
            return _hzJgList ?? (_hzJgList = new 工具类.ClHz.HzJgList());
        }

        public void ClearHzJgList()
        {
            this.getHzJgList().Clear();
        }

        public void AddHzJg(工具类.ClHz.HzJg hzJg)
        {
            this.getHzJgList().Add(hzJg);
        }

        public 工具类.ClHz.HzJgHelper GetHzJgHelp()
        {
            return new 工具类.ClHz.HzJgHelper();
        }
        #endregion

        /// <summary>
        /// 上级类别(父节点为类别时), 否则为空
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog ParentCatalog
        {
            get { return this.Parent as GcCatalog; }
        }

        /// <summary>
        /// 本类别工作所用的信息价库文件(<see cref="Xlib.JgXxjDbFilePath"/>)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string WorkingVersionLocalPath
        {
            get { return Xlib.JgXxjDbFilePath; }
        }

        /// <summary>
        /// 类别内容改名(工料机编码或名称改变)之后: 文档标为已修改
        /// </summary>
        public void PerformRenameAction()
        {
            if (this.Document != null)
                this.Document.IsModified = true;
        }

        /// <summary>
        /// 工料机单价改变之后重算费用(不改单价): 类别及其下级的项目计算状态复位, 下次计算时重算
        /// </summary>
        public void PerformChangedPriceAgainFeeButUnitPriceAction()
        {
            this.SetCalcedFalse();
        }

        /// <summary>
        /// 本分部专有的取值、设值（没有时为空，元素按基本规则取值、设值）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ICatalogCxJsInfo CxJsInfo { get; set; }

        /// <summary>
        /// 本分部专有的取值、设值（<see cref="CxJsInfo"/>）
        /// </summary>
        public ICatalogCxJsInfo GetCxJsInfo()
        {
            return this.CxJsInfo;
        }

        /// <summary>
        /// 工程项目结点在视图中显示的值：分部的名称
        /// </summary>
        public object GetCatalogValue(Document document, RationSuit rationSuit)
        {
            return this.Name;
        }

        #region 安全文明施工费调整 (AqwmsgfAdjustHelper)
        /// <summary>
        /// 合价: the sum of the amounts (HJ) of the catalog's top bill items, its child catalogs' included.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public double HJ
        {
            get { return this.GetXmItems(false, true).Sum(p => p.HJ); }
        }

        /// <summary>
        /// 清单合价: the sum of quantity × unit price (SL × DJ) of the catalog's top bill items, its child catalogs'
        /// included (the bill's amount before a calculation).
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public double QDHJ
        {
            get { return this.GetXmItems(false, true).Sum(p => p.SL * p.DJ); }
        }

        /// <summary>
        /// 材料费: the sum of the amounts (HJ) of the material lines (LB 材料) of the catalog's items, its child
        /// catalogs' included.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public double CLFY
        {
            get
            {
                double clfy = 0;
                this.ForEachHlItems(hl =>
                {
                    if (hl.LB == "材料")
                        clfy += hl.HJ;
                }, false, true);
                return clfy;
            }
        }


        /// <summary>
        /// The kind of the catalog by its level: the project, a single work, a unit work or a sub-part work.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public GcTypeEnum TypeEnum
        {
            get
            {
                if (this is Document) return GcTypeEnum.Xm;
                if (this is Dxgc) return GcTypeEnum.Dx;
                if (this is Dwgc) return GcTypeEnum.Dw;
                if (this is Fxgc) return GcTypeEnum.Fbfx;
                return GcTypeEnum.Other;
            }
        }

        /// <summary>
        /// The catalog takes a safety fee (安全文明施工费): one of its own fee rows is one.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool IsAqwmsgf
        {
            get { return this.GetJxfyItems().Count > 0; }
        }

        /// <summary>
        /// The safety-fee rows of the catalog's own fee tables, each with the row it is counted under (its parent
        /// row, else itself) and the catalog.
        /// </summary>
        public List<JxfyItem> GetJxfyItems()
        {
            return this.GetOwnFyRows(true)
                .Where(fy => fy.IsAqwmsgf == true)
                .Select(fy => new JxfyItem(fy, fy.Parent as FyItem ?? fy, this))
                .ToList();
        }

        /// <summary>
        /// The rows of the catalog's own fee tables (of every kind), in table order; with allLevels each row is
        /// followed by the rows under it.
        /// </summary>
        public IEnumerable<FyItem> GetOwnFyRows(bool allLevels)
        {
            if (this.FyTables == null)
                yield break;
            foreach (FyTable table in this.FyTables.ToList())
            {
                if (table == null || table.FyItems == null)
                    continue;
                foreach (FyItem row in table.FyItems.ToList())
                {
                    if (allLevels)
                    {
                        foreach (FyItem each in row.GetChildItemsFromThis())
                            yield return each;
                    }
                    else
                    {
                        yield return row;
                    }
                }
            }
        }

        [NonSerialized]
        private Dictionary<string, KeyValuePair<double, TempValueClearType>> _temporaryValues;

        /// <summary>
        /// Keeps the value a property shows until the clear event (a calculation) drops it.
        /// </summary>
        public void keepPropertyTemporaryValue(string name, double value, TempValueClearType clearType)
        {
            if (_temporaryValues == null)
                _temporaryValues = new Dictionary<string, KeyValuePair<double, TempValueClearType>>();
            _temporaryValues[name] = new KeyValuePair<double, TempValueClearType>(value, clearType);
        }
        #endregion

        /// <summary>
        /// 结算工程造价: the catalog's amount (HJ).
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public double JSGCZJ
        {
            get { return this.HJ; }
        }

        /// <summary>
        /// The special source (定额特殊来源) recorded for a value of the catalog; this model records none, so null.
        /// </summary>
        public string GetDeSpecialSource(RaldaZa.QD2013.PrjCalc.Gc value, object arg)
        {
            return null;
        }

        /// <summary>
        /// The catalog's kind as the fee commands name it: 单项工程 (Dxgc), 单元工程 (Dwgc), 分部工程
        /// (Fxgc), 分项工程 (ZFxgc); empty for any other catalog.
        /// </summary>
        public string GcLb
        {
            get
            {
                return this is ZFxgc ? "分项工程" : this is Fxgc ? "分部工程" : this is Dwgc ? "单元工程" : this is Dxgc ? "单项工程" : "";
            }
        }

        /// <summary> 目录在其来源工程中的标识；没有时为 null </summary>
        public string Sid { get; set; }

        /// <summary>
        /// 建筑面积: the building area the valuation basis works with (0 when not given).
        /// </summary>
        public double 建筑面积 { get; set; }

        /// <summary>
        /// 开工日期: the day the works start; not given, it is the earliest day.
        /// </summary>
        public DateTime 开工日期 { get; set; }

        /// <summary>
        /// 目录的标识（Ident）作文字
        /// </summary>
        public string GuidId
        {
            get { return Ident.ToString(); }
        }

        /// <summary>
        /// 是否招标工程（装材汇总的甲供清单不计其材料）
        /// </summary>
        public bool IsZbGc { get; set; }

        /// <summary>
        /// 先数出目录的装材（主材、设备行）数
        /// </summary>
        public void PreDetectZcs()
        {
            ZcHelper.FxgcClItemsCount[Ident] = GetHlItems(true).Count(p => p.LB == "主" || p.LB == "设");
        }

        /// <summary>
        /// 目录在表中的名称：它的名称
        /// </summary>
        public string SheetName
        {
            get { return Name; }
        }

        /// <summary>
        /// 工程中价表的编号：目录的项目中名称含 name 的（如“清单”）的价表
        /// </summary>
        public long[] GetFxgcBkids(string name)
        {
            return GetXmItems(true).Where(p => p.BkID > 0 && (p.MC ?? string.Empty).Contains(name)).Select(p => p.BkID).Distinct().ToArray();
        }

        #region 集中组价 (centralized pricing)

        /// <summary>
        /// The catalog's sub-catalogs and items as they stand, to be put back by Revert.
        /// </summary>
        public ElementSnapshot Memento()
        {
            return new ElementSnapshot(this);
        }

        /// <summary>
        /// Puts the catalog's sub-catalogs and items back as the snapshot holds them.
        /// </summary>
        public void Revert(ElementSnapshot snapshot)
        {
            if (snapshot != null)
                snapshot.Restore();
        }

        /// <summary>
        /// The catalog's fee table, or an empty one when it has none (the empty one is not kept).
        /// </summary>
        [XmlIgnore]
        public FlTable Fl
        {
            get { return FlTable ?? new FlTable(this); }
        }

        /// <summary>
        /// The catalog and every catalog under it.
        /// </summary>
        public List<GcCatalog> GetAllChilrenCatalogs()
        {
            var list = new List<GcCatalog>();
            var pending = new Queue<GcCatalog>();
            pending.Enqueue(this);
            while (pending.Count > 0)
            {
                GcCatalog catalog = pending.Dequeue();
                list.Add(catalog);
                foreach (GcCatalog child in catalog.Catalogs)
                    pending.Enqueue(child);
            }
            return list;
        }

        /// <summary>
        /// The catalog's items and every item under them.
        /// </summary>
        public List<XmItem> GetAllXmList()
        {
            var list = new List<XmItem>();
            if (this.XmItems != null)
                foreach (XmItem item in this.XmItems)
                    list.AddRange(item.GetAllXmList());
            return list;
        }

        /// <summary>
        /// The items the centralized pricing's preview of the kind given shows for the catalog:
        /// the catalog's items found in the committed list.
        /// </summary>
        public IEnumerable<XmItem> GetQdItemPrevList(XmListType type, XmItem committed)
        {
            var codes = new HashSet<string>(GetAllXmList().Select(p => p.BH ?? ""));
            return committed == null ? Enumerable.Empty<XmItem>() : committed.GetAllXmList().Where(p => codes.Contains(p.BH ?? ""));
        }

        /// <summary>
        /// The item the catalog's configuration starts at (its items before it are the catalog's own).
        /// </summary>
        [XmlIgnore]
        public XmItem ItemConfigInfo { get; set; }

        /// <summary>
        /// The settings of the catalog's page of the key given.
        /// </summary>
        public List<CatalogSetting> GetSettings(string key)
        {
            List<CatalogSetting> settings;
            return catalogSettings != null && catalogSettings.TryGetValue(key, out settings) ? settings : new List<CatalogSetting>();
        }

        [NonSerialized]
        private Dictionary<string, List<CatalogSetting>> catalogSettings;

        [NonSerialized]
        private List<Bgcz> bgczCollection;

        /// <summary>
        /// The change records of the index codes of the catalog.
        /// </summary>
        public List<Bgcz> BgczCollection
        {
            get { return bgczCollection ?? (bgczCollection = new List<Bgcz>()); }
        }

        [NonSerialized]
        private Dictionary<string, string> zbm;
        [NonSerialized]
        private DivisionCollection division;

        /// <summary>
        /// The names of the index codes (指标码) of the catalog.
        /// </summary>
        public Dictionary<string, string> Zbm
        {
            get { return zbm ?? (zbm = new Dictionary<string, string>()); }
        }

        /// <summary>
        /// The sub-part works (分部) of the catalog that carry index templates.
        /// </summary>
        public DivisionCollection Division
        {
            get { return division ?? (division = new DivisionCollection()); }
        }


        #endregion

        /// <summary>
        /// The catalog's 造价汇总 fee table; null when it has none.
        /// </summary>
        [XmlIgnore]
        public FyTable FyTable
        {
            get { return FyTables == null ? null : FyTables.ZjHz(); }
        }

        /// <summary>
        /// The catalog's cost (工程造价) as the cost summary page reads it: its total and its contract price (发包价).
        /// </summary>
        [XmlIgnore]
        public Gczj gczj
        {
            get { return new Gczj(this); }
        }

        /// <summary>
        /// 发包价: the cost summary page's total times the factor the user gave (发包价系数).
        /// </summary>
        public string Fbj { get; set; }

        /// <summary>
        /// 套定额: the main-material and equipment lines of the project's items, by the item's ration key
        /// (its code when it has none), each line's file the project's name.
        /// </summary>
        public Dictionary<string, ClItem[]> RecreateJjPreItemsYdh()
        {
            var dict = new Dictionary<string, ClItem[]>();
            foreach (XmItem xm in GetXmItems(true))
            {
                HLItem[] lines = xm.HLItems.Cast<HLItem>().Where(p => p.LB == "主" || p.LB == "设").ToArray();
                if (lines.Length == 0)
                    continue;
                foreach (HLItem line in lines)
                    line.Filename = Name;
                dict[xm.GclXID] = lines;
            }
            return dict;
        }

        /// <summary>
        /// The consumption bound to the bills' price tables: the lines of dict whose keys are items of the
        /// works that use one of the price tables (all lines when no table is named).
        /// </summary>
        public Dictionary<string, ClItem[]> Bind消耗量(IEnumerable<Fxgc> fxgcs, Dictionary<string, ClItem[]> dict, long[] qdbkids, long bkid)
        {
            if (qdbkids == null || qdbkids.Length == 0)
                return new Dictionary<string, ClItem[]>(dict);
            HashSet<string> keys = new HashSet<string>(fxgcs.SelectMany(p => p.GetXmItems(true)).Where(p => qdbkids.Contains(p.BkID)).Select(p => p.GclXID));
            return dict.Where(p => keys.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>
        /// The project's fee tables (费率) in use: the fee tables of its items' price tables.
        /// </summary>
        public long[] AllHfs()
        {
            return GetXmItems(true).Select(p => p.BkID).Where(p => p > 0).Distinct().ToArray();
        }

        /// <summary>
        /// The project's price table and all its price tables (the project's, then its items').
        /// </summary>
        public long BkId
        {
            get { return GetAllBkidsValue().FirstOrDefault(); }
        }

        public long[] GetAllBkidsValue()
        {
            return AllHfs();
        }

        /// <summary>
        /// How the project's lines of a kind (“清单”) are matched: the handling of the bills' consumption.
        /// </summary>
        public GcLineMatch GetLineMatch(string kind)
        {
            return new GcLineMatch(kind);
        }

        /// <summary>
        /// The analysis projects linked to the project: none links to another here.
        /// </summary>
        public List<GcCatalog> 关联当前分析工程(GcCatalog project)
        {
            return new List<GcCatalog>();
        }

        /// <summary>
        /// The catalog's calculated values; those of its items when it holds none of its own.
        /// </summary>
        public ICalcedInfo GetCalcedInfo()
        {
            return this.CalcedInfo ?? new XmListCalcedInfo(this.XmItems ?? new XmList());
        }
    
        /// <summary>
        /// The catalog's myCatalog node in the XML view of the project's catalogs that the batch
        /// settings (目录.批量操作) read and prune (CatalogXmlMode); null outside it.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public System.Xml.XmlElement Element { get; set; }

        /// <summary>
        /// Whether the catalog holds anything: child catalogs or bill items.
        /// </summary>
        public bool ExistsContent()
        {
            return GetCatalogs().Count > 0 || GetXmItems(false, false).Count > 0;
        }

        /// <summary>
        /// The catalog and every catalog under it that the condition passes (the index analysis
        /// walks a project's catalogs this way).
        /// </summary>
        public IEnumerable<GcCatalog> GetSelfAndChildby(Func<GcCatalog, bool> predicate)
        {
            return GetAllChilrenCatalogs().Where(predicate);
        }

        #region 清单综合单价反算
        /// <summary> 本目录及其下各目录的清单 </summary>
        public List<XmItem> GetAllChildeQdItem()
        {
            return this.GetXmItems(true, true).Where(x => x.ItemType == "清单综合单价").ToList();
        }

        /// <summary> 本目录及其下各目录的分部 </summary>
        public List<XmItem> GetAllChildeFbfxs()
        {
            return this.GetXmItems(true, true).Where(x => x.ItemType == "分部分项").ToList();
        }

        /// <summary> 本目录所在的单项工程（上一级目录）；没有时为 null </summary>
        public GcCatalog GetDx()
        {
            return this.ParentCatalog;
        }

        /// <summary> 本目录的取费系数：直接材料费系数为 1 </summary>
        public System.Xml.Linq.XElement GetFeeElement()
        {
            return new System.Xml.Linq.XElement("费用", new System.Xml.Linq.XElement("直接材料费系数", 1));
        }
        #endregion

        /// <summary>Every item of the catalog, the items under items included.</summary>
        public IEnumerable<XmItem> GetAllXmItems(Document document)
        {
            return XmItems.Cast<XmItem>().SelectMany(x => x.AllItems());
        }

        /// <summary> 工程量视图的显示级别：三级（1 为是） </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ThreeX { get; set; }

        /// <summary> 类别的工作（复制项目窗体中工作节点的类别共用其类别的） </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object Work { get; set; }

        /// <summary> 类别的清单对象（实施单位等）；没有时为 null </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Element QdObj { get; set; }

        /// <summary> 类别的归属 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmFlags XmFlags { get; set; }

        /// <summary> 类别下的项目 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmList ChildrenList
        {
            get { return XmItems; }
        }

        /// <summary> 类别在工程量视图中的上级行（树的节点表）；没有时为 null </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object ParentList { get; set; }

        /// <summary>Every catalog below this one (depth first).</summary>
        public List<GcCatalog> ProjectChildren
        {
            get { return CatalogTreeEnumerator.Descendants(this); }
        }

        /// <summary>The fees of the catalog's fee tables, at any depth.</summary>
        public List<FyItem> FeeItems
        {
            get
            {
                List<FyItem> items = new List<FyItem>();
                if (FyTables != null)
                    foreach (FyTable table in FyTables)
                        items.AddRange(table.ListAll);
                return items;
            }
        }

        /// <summary>This catalog and every catalog below it (the catalogs a command over the whole catalog works on).</summary>
        public List<GcCatalog> EnumAsParallel()
        {
            List<GcCatalog> list = new List<GcCatalog> { this };
            list.AddRange(CatalogTreeEnumerator.Descendants(this));
            return list;
        }

        #region 指标分析 (QdAnalyze.ZbProjectHelper)
        /// <summary>
        /// The level of the catalog under the project (the project 0, a single project 1, a unit project 2, ...).
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int Deep
        {
            get { return GetCatalogSeries().Count() - 1; }
        }

        /// <summary>
        /// The catalog, this one or one under it, of the WBS number (GcBhWbs); none without.
        /// </summary>
        public GcCatalog FindChildBy(string gcBhWbs)
        {
            return GetSelfAndChildby(c => c.GcBhWbs == gcBhWbs).FirstOrDefault();
        }

        /// <summary>
        /// The catalogs from the project down to this one, the project first.
        /// </summary>
        public IEnumerable<GcCatalog> GetCatalogSeries()
        {
            var series = new List<GcCatalog>();
            for (GcCatalog c = this; c != null; c = c.Parent as GcCatalog)
                series.Insert(0, c);
            return series;
        }

        /// <summary>
        /// The names of the catalogs from the project down to this one, joined by "/".
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public string GetCatalogSeriesPath
        {
            get { return string.Join("/", GetCatalogSeries().Select(c => c.Name)); }
        }

        /// <summary>
        /// The path of the catalog in the index templates: its WBS number (GcBhWbs).
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public string FullDefPath
        {
            get { return GcBhWbs; }
        }

        /// <summary>
        /// The level kind of the catalog: the project, a single project (Portfolio), a unit project (ProjectFacility),
        /// a sub-item work (Work).
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public global::RaldaZa.QD2013.Model.Catalog.CatalogKind Kind
        {
            get
            {
                if (this is Document) return global::RaldaZa.QD2013.Model.Catalog.CatalogKind.Project;
                if (this is Dxgc) return global::RaldaZa.QD2013.Model.Catalog.CatalogKind.Portfolio;
                if (this is Dwgc) return global::RaldaZa.QD2013.Model.Catalog.CatalogKind.ProjectFacility;
                if (this is Fxgc) return global::RaldaZa.QD2013.Model.Catalog.CatalogKind.Work;
                return global::RaldaZa.QD2013.Model.Catalog.CatalogKind.Unit;
            }
        }

        /// <summary>
        /// The coefficient records (工程指标公式) of the catalog.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public List<GcZbGongshiItem> Gcgl { get; } = new List<GcZbGongshiItem>();

        /// <summary>
        /// The elements of the kind in the catalog: its bill items (Xm), their lines (Hl), the catalogs under it of
        /// that level; none of another kind (fee rows and values, which this program keeps in fee tables).
        /// </summary>
        public IEnumerable<Element> GetElementBy(ElementType type)
        {
            switch (type)
            {
                case ElementType.Xm:
                    return GetXmItems(false, true).Cast<Element>().ToList();
                case ElementType.Hl:
                    return GetXmItems(false, true).SelectMany(x => x.HLItems.Cast<Element>()).ToList();
                case ElementType.Dx:
                    return GetSelfAndChildby(c => c is Dxgc).Cast<Element>().ToList();
                case ElementType.Dw:
                    return GetSelfAndChildby(c => c is Dwgc).Cast<Element>().ToList();
                case ElementType.Fx:
                    return GetSelfAndChildby(c => c is Fxgc).Cast<Element>().ToList();
                default:
                    return new List<Element>();
            }
        }

        /// <summary>
        /// The fee kind (费用类别) of the catalog.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public FeeType FeeType { get; set; } = new FeeType();

        /// <summary>
        /// The attributes (工程属性) of the catalog the index analysis reads.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public ProjectAttribute ProjectAttribute
        {
            get { return _projectAttribute ?? (_projectAttribute = new ProjectAttribute(this)); }
        }
        private ProjectAttribute _projectAttribute;
        #endregion

        /// <summary>
        /// The counts of the nodes under the catalog (工程节点统计): 单项工程, 单位工程, 分项工程 catalogs below
        /// it, and 清单 (bill items) and 定额 (the rations under them) in it and below it; null until counted.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public Dictionary<string, int> NodeCounts { get; private set; }

        /// <summary>
        /// Drops the counts, so the next look counts again.
        /// </summary>
        public void Reset()
        {
            NodeCounts = null;
        }

        /// <summary>
        /// Counts the nodes under the catalog (see NodeCounts).
        /// </summary>
        public void DoCountCommand()
        {
            var counts = new Dictionary<string, int> { { "单项工程", 0 }, { "单位工程", 0 }, { "分项工程", 0 }, { "清单", 0 }, { "定额", 0 } };
            Action<XmList> countRations = null;
            countRations = items =>
            {
                foreach (XmItem ration in items)
                {
                    counts["定额"]++;
                    countRations(ration.XmItems);
                }
            };
            foreach (GcCatalog catalog in GetAllChilrenCatalogs())
            {
                if (catalog != this)
                    counts[catalog is Dxgc ? "单项工程" : catalog is Dwgc ? "单位工程" : "分项工程"]++;
                foreach (XmItem bill in catalog.XmItems)
                {
                    counts["清单"]++;
                    countRations(bill.XmItems);
                }
            }
            NodeCounts = counts;
        }

        /// <summary>
        /// The catalog's level in the project's tree: the project, a unit project (单位工程) or a single project (单项工程).
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public GcCatalogTypeEnum CatalogLevel
        {
            get { return this is Document ? GcCatalogTypeEnum.Dep2Level : this is Dwgc ? GcCatalogTypeEnum.DwCatalog : this is Dxgc ? GcCatalogTypeEnum.SubDxCatalog : GcCatalogTypeEnum.Other; }
        }

        /// <summary>
        /// Shows the catalog in its document's window: it becomes the window's active catalog.
        /// </summary>
        public void InitData()
        {
            Document document = this as Document ?? ParentDocument;
            if (document != null && document.Workspace != null)
                document.Workspace.ActiveCatalog = this;
        }

        /// <summary>
        /// 单项工程类别
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DXGCLB { get; set; }

        /// <summary>
        /// 单位工程类别
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DWGCLB { get; set; }

        /// <summary>
        /// Whether the catalog takes a management fee (管理费).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool HasGLF { get; set; }

        /// <summary>
        /// The catalog's custom properties (自定义属性, DefPropItems) as they are now (a copy of the
        /// list, so that properties can be added or taken out while it is read); none when it has no list.
        /// </summary>
        public IEnumerable<GcProp> Props
        {
            get { return this.DefPropItems == null ? new List<GcProp>() : this.DefPropItems.Cast<GcProp>().ToList(); }
        }

        /// <summary>
        /// The custom properties as a list (the copy window greys a catalog without any).
        /// </summary>
        public List<GcProp> CatalogBbfl
        {
            get { return this.Props.ToList(); }
        }

        /// <summary>
        /// The custom property of that name; null when the catalog has none.
        /// </summary>
        public GcProp GetProp(string name)
        {
            return this.Props.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// Visits every item of the catalog and of the catalogs under it, the items under items included.
        /// </summary>
        public void VisitXmItemDescendant(Action<XmItem> visit)
        {
            foreach (XmItem item in this.GetAllXmItems(this.Doc))
                visit(item);
            foreach (GcCatalog catalog in this.Catalogs)
                catalog.VisitXmItemDescendant(visit);
        }

        /// <summary>
        /// Visits every resource line (HLItem) of the items of the catalog and of the catalogs under it.
        /// </summary>
        public void VisitHlItemDescendant(Action<HLItem> visit)
        {
            this.VisitXmItemDescendant(item =>
            {
                foreach (HLItem line in item.HLItems)
                    visit(line);
            });
        }

        /// <summary>
        /// The value of the catalog's property of that name; null when it has none.
        /// </summary>
        public string GetConfigValue(string name)
        {
            return this.PropItems == null ? null : this.PropItems.GetValueAsString(name);
        }

        /// <summary>
        /// The catalogs directly under this one.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public List<GcCatalog> Children
        {
            get { return this.ToList(); }
        }

        /// <summary>
        /// The sub-item work (分项工程) this catalog is, or the nearest one it lies in; null for none.
        /// </summary>
        public Fxgc GetFxgc()
        {
            return this as Fxgc ?? this.ReversalParent<Fxgc>(false);
        }

        private Dictionary<string, object> _jbxxValues;
        private Dictionary<string, object> _precostValues;

        /// <summary>基本信息 values of the catalog by name (局部汇总锁定 ...).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, object> JBXXValues
        {
            get { return _jbxxValues ?? (_jbxxValues = new Dictionary<string, object>()); }
        }

        /// <summary>The catalog's 工程信息 item of the name (开标时间 ...); empty when it has none.</summary>
        public string ProjectInfoItem(string name)
        {
            object value;
            return JBXXValues.TryGetValue(name, out value) && value != null ? value.ToString() : string.Empty;
        }

        /// <summary>Sets a 预算 value of the catalog (地区系数id ...).</summary>
        public void SetPrecostValue(string name, object value)
        {
            if (_precostValues == null) _precostValues = new Dictionary<string, object>();
            _precostValues[name] = value;
        }

        /// <summary>机械台班文件's number (its year first).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public long JXTBBH { get; set; }

        /// <summary>The machines placed from the price file; null until worked out again.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public object placementMachines { get; set; }

        /// <summary>
        /// Sets the value of the catalog's property of that name (nothing when it has none).
        /// </summary>
        public void SetProperty(string name, string value)
        {
            GcProp prop = this.GetProp(name);
            if (prop != null) prop.Value = value;
        }

        /// <summary>
        /// Whether the catalog's rates are locked to their defaults (applying a fee setting clears it).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool lockByDef { get; set; }

        /// <summary>
        /// The catalog's custom properties that hold a value (name to value); a catalog without any
        /// counts as empty.
        /// </summary>
        public Dictionary<string, string> GcBbfl
        {
            get { return this.Props.Where(p => !string.IsNullOrWhiteSpace(p.Value)).GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First().Value); }
        }

        /// <summary>
        /// Adds the custom property (the catalog's custom list is made when it has none).
        /// </summary>
        public void AddProp(GcProp prop)
        {
            if (this.DefPropItems == null)
                this.DefPropItems = new GcPropList(this);
            this.DefPropItems.Add(prop);
        }

        /// <summary>
        /// Takes the custom properties of that name out.
        /// </summary>
        public void DeleteProp(string name)
        {
            if (this.DefPropItems == null)
                return;
            foreach (GcProp prop in this.Props.Where(p => p.Name == name).ToList())
                this.DefPropItems.Remove(prop);
        }

        /// <summary>
        /// 计算树 state of the catalog (expanded or collapsed in the calculation tree).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public JSZT JSZT { get; set; }
        /// <summary>
        /// The catalog's rates (an empty list when it has no rate table).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FlList FlList
        {
            get { return this.FlTable != null && this.FlTable.FlItems != null ? this.FlTable.FlItems : new FlList(this); }
        }

        /// <summary>
        /// The specialty the catalog's fees are worked out for.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int SpecialityID { get; set; }

        /// <summary>The catalog's specialty (专业) as text: its specialty id; null when none is set.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Value0
        {
            get { return this.SpecialityID == 0 ? null : this.SpecialityID.ToString(); }
        }

        /// <summary>The row of a tree that shows the catalog; null when none does.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }

        /// <summary>The project the catalog lies in (the document; the catalog itself when it lies in none).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog GcProject
        {
            get { return this.ReversalParent<Document>(true) ?? (GcCatalog)this; }
        }

        /// <summary>Where the catalog stands: its code (C), its level (X) and its kind (GcType).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public CatalogPage Page
        {
            get { return new CatalogPage { C = this.Bh ?? this.Code ?? string.Empty, X = this.Level, GcType = this.TypeInfo ?? string.Empty }; }
        }

        /// <summary>Asked for a value of the catalog's row (a property's when PropPath is set).</summary>
        public event RaldaZa.UIControl.GetNodeValueEventHandler GetValueFunction;

        /// <summary>Told a value of the catalog's row was set.</summary>
        public event RaldaZa.UIControl.SetNodeValueEventHandler SetValueFunction;

        /// <summary>The property of that name of the catalog with that code (this one or one below it); null when none.</summary>
        public GcProp GetProp(string code, string name)
        {
            GcCatalog catalog = this.Code == code || this.Bh == code ? this : this.Cast<GcCatalog>().FirstOrDefault(c => c.Code == code || c.Bh == code);
            return catalog == null || catalog.PropItems == null ? null : catalog.PropItems.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>The value of that property (the comma-joined codes chosen); empty when none.</summary>
        public string GetPropValue(string code, string name)
        {
            GcProp prop = GetProp(code, name);
            return prop == null ? string.Empty : prop.Value ?? string.Empty;
        }

        /// <summary>The specialty's shown name (专业类别), read when no specialty id is set.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Value1
        {
            get { return this.DispZylb; }
        }

        /// <summary>The catalog's name.</summary>
        public string GetMC()
        {
            return this.Mc ?? this.Name ?? string.Empty;
        }

        /// <summary>The catalog's name (the fee settings name a project by it).</summary>
        public string GetMCWithSpecialityName()
        {
            return this.GetMC();
        }

        /// <summary>Whether the catalog is a sub-project (分项工程).</summary>
        public bool IsFx()
        {
            return this is Fxgc;
        }

        /// <summary>Whether the catalog is a specialty's project (a sub-project).</summary>
        public bool IsSpecialty()
        {
            return this.IsFx();
        }

        /// <summary>The topmost catalog above this one (itself when it has none).</summary>
        public GcCatalog RootCatalog()
        {
            var catalog = this;
            while (catalog.Parent is GcCatalog parent)
                catalog = parent;
            return catalog;
        }

        /// <summary>The project document the catalog belongs to.</summary>
        public Document fromProject()
        {
            return this as Document ?? this.Document;
        }

        /// <summary>This catalog and every catalog under it that has a rate table, this one first.</summary>
        public List<GcCatalog> SelfAndChildrenWithFls()
        {
            var list = new List<GcCatalog> { this };
            this.ForEachCatalogs<GcCatalog>(p => { if (p != this && p.FlTable != null) list.Add(p); }, true);
            return list;
        }

        /// <summary>This catalog and the catalogs above it that pass the filter, nearest first.</summary>
        public List<GcCatalog> SelfAndRecursiveParents(Func<RaldaZa.QD2013.取费设置.GcCatalogNode, bool> predicate)
        {
            var list = new List<GcCatalog>();
            for (var catalog = this; catalog != null; catalog = catalog.Parent as GcCatalog)
                if (predicate(new RaldaZa.QD2013.取费设置.GcCatalogNode { node = catalog }))
                    list.Add(catalog);
            return list;
        }

        /// <summary>Runs the action on this catalog and every one under it that passes the filter.</summary>
        public void InvokeRecursive(Func<GcCatalog, bool> predicate, Action<GcCatalog> action)
        {
            this.ForEachCatalogs<GcCatalog>(p => { if (predicate(p)) action(p); }, true);
        }

        /// <summary>Runs the action (with the state) on this catalog, the catalogs after it under its parent and all under them that pass the filter.</summary>
        public void BatchRecursiveNextSibling(Func<GcCatalog, bool> predicate, Action<object, GcCatalog> action, object state)
        {
            var parent = this.Parent as GcCatalog;
            var siblings = parent == null ? new List<GcCatalog> { this } : parent.GetCatalogs().Cast<GcCatalog>().SkipWhile(p => p != this).ToList();
            if (siblings.Count == 0) siblings.Add(this);
            foreach (var sibling in siblings)
                sibling.InvokeRecursive(predicate, p => action(state, p));
        }

        /// <summary>The project's fee items written for this catalog.</summary>
        public IEnumerable<FyItem> GetSelfProjectFeeItems()
        {
            var document = this.fromProject();
            if (document == null) return new List<FyItem>();
            var mc = this.GetMC();
            return document.GcFyItems.Where(p => p.Gctype == mc);
        }

        /// <summary>Whether the catalog has the specialty-type rate (gczyzl) set by one switch.</summary>
        public bool IsGczyzlOneKnob()
        {
            return this.FlList.FindItemByname("gczyzl") != null;
        }

        /// <summary>Whether the catalog takes its fees in rounding mode (its 湖北取费方式 property is true).</summary>
        public bool IsRoundMode()
        {
            return string.Equals(this.GetProp("湖北取费方式")?.Value, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Whether the other-specialty fee value is used (its 其他专业费用 property is true).</summary>
        public bool IsQtSpecialtyValueUsedForce()
        {
            return string.Equals(this.GetProp("其他专业费用")?.Value, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Whether the catalog's rates are locked to their own values, so a batch reset leaves them.</summary>
        public bool IsMismatchValue()
        {
            return this.lockByDef;
        }

        /// <summary>Puts the specialty-type rate (gczyzl) back to its system rate.</summary>
        public void ResetGczyzlOneKnobStateByDefValue()
        {
            this.FlList.FindItemByname("gczyzl")?.ResetDefValue(false);
        }

        /// <summary>Puts every rate of the catalog back to its system rate.</summary>
        public void ResetByDefValue()
        {
            this.FlList.ToList().ForEach(p => p.ResetDefValue(false));
        }

        /// <summary>Puts the rates of the catalog back to the system rates.</summary>
        public void SetXtfl()
        {
            this.ResetByDefValue();
        }

        /// <summary>Unlocks this catalog and those under it before a fee setting is applied to them.</summary>
        public void ResetChildrenStateByFeeItemViewModel(RaldaZa.QD2013.取费设置.FeeItemViewModel model)
        {
            this.SelfAndChildrenWithFls().ForEach(p => p.lockByDef = false);
        }

        /// <summary>
        /// 分项工程: this catalog when it is one, else the first below it
        /// </summary>
        public Fxgc Fxgc
        {
            get { return this as Fxgc ?? this.Fxgcs.FirstOrDefault(); }
        }

        /// <summary>
        /// The path of catalog names from the top catalog down to this one, each as select gives it
        /// </summary>
        public IEnumerable<string> Walk(Func<GcCatalog, string> select)
        {
            var path = new List<GcCatalog>();
            for (Element e = this; e != null; e = e.Parent)
            {
                if (e is GcCatalog)
                    path.Insert(0, (GcCatalog)e);
            }
            return path.Select(select);
        }

        private GcCatalogNode _currentNode;

        /// <summary>
        /// The first 分项工程 at or below this catalog, as a node; GetNextNode gives the ones after it
        /// </summary>
        public GcCatalogNode GetFirstNode()
        {
            GcCatalogNode first = null, last = null;
            foreach (var fxgc in this.Fxgcs)
            {
                var node = new GcCatalogNode { Element = new XmItemElement(fxgc) };
                if (last == null) first = node; else last.Next = node;
                last = node;
            }
            return _currentNode = first;
        }

        public GcCatalogNode GetNextNode()
        {
            return _currentNode = _currentNode == null ? null : _currentNode.Next;
        }

        /// <summary>Whether the catalog counts in the filing's calculation (as the filing settings give it).</summary>
        public bool IsCaculate { get; set; }

        /// <summary>The project properties the filing settings give the catalog.</summary>
        public List<GcProp> EngineeringPropList { get; set; } = new List<GcProp>();
        /// <summary>
        /// The catalog whose calculation settings (五支杆分类系数设定, ...) apply here: the project the catalog is in.
        /// </summary>
        [XmlIgnore]
        public Document CalCatalog
        {
            get { return this as Document ?? Document; }
        }

        /// <summary>
        /// The bill and ration items of this catalog (and of its sub-catalogs), as one list.
        /// </summary>
        public FbfxList GetFbfxList()
        {
            return new FbfxList(this);
        }

        private static int _lastObjectId;
        private int? _objectId;

        /// <summary>
        /// The catalog's number in this run of the program, given at first use (windows find catalogs by it).
        /// </summary>
        [XmlIgnore]
        public int? ObjectId
        {
            get { return _objectId ?? (_objectId = System.Threading.Interlocked.Increment(ref _lastObjectId)); }
        }

        /// <summary>
        /// Whether the catalog was changed or deleted against the project it came from.
        /// </summary>
        [XmlIgnore]
        public SourceState State { get; set; }

        /// <summary>
        /// The columns a catalog query names: 父级ID (the catalog above, 0 at the top) and 序号.
        /// </summary>
        public static class _
        {
            public static readonly QueryField 父级ID = new QueryField("父级ID");
            public static readonly QueryField 序号 = new QueryField("序号");
        }

        /// <summary>标题: the catalog's name.</summary>
        [XmlIgnore, JsonIgnore]
        public string 标题
        {
            get { return this.Name; }
        }

        /// <summary>序ID: the catalog's place (from 1) when its document's catalog tree is walked top-down; 0 outside a document.</summary>
        [XmlIgnore, JsonIgnore]
        public int 序ID
        {
            get
            {
                Document doc = this as Document ?? this.ReversalParent<Document>(false);
                if (doc == null || doc == this)
                    return 0;
                int index = 0, found = 0;
                WalkCatalogs(doc, c => { index++; if (c == this) found = index; });
                return found;
            }
        }

        /// <summary>父级ID: the 序ID of the catalog above; 0 for a catalog directly under its document.</summary>
        [XmlIgnore, JsonIgnore]
        public int 父级ID
        {
            get
            {
                var parent = this.ReversalParent<GcCatalog>(false);
                return parent == null || parent is Document ? 0 : parent.序ID;
            }
        }

        /// <summary>序号: the catalog's copy number; this model keeps one copy of each catalog, number 0.</summary>
        [XmlIgnore, JsonIgnore]
        public int 序号
        {
            get { return 0; }
        }

        /// <summary>
        /// The catalogs of the active project that meet every condition, in the order of its catalog tree.
        /// </summary>
        public static List<GcCatalog> FindAll(params QueryCondition[] conditions)
        {
            var result = new List<GcCatalog>();
            var workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.ActiveDocumentWorkspace;
            if (workspace == null || workspace.Document == null)
                return result;
            WalkCatalogs(workspace.Document, c =>
            {
                if (conditions.All(q => q.Matches(q.Name == "父级ID" ? c.父级ID : q.Name == "序号" ? c.序号 : c.序ID)))
                    result.Add(c);
            });
            return result;
        }

        /// <summary>
        /// Brings the items of kind T that meet the condition into the listed catalogs; the catalog tree here
        /// already holds its items, so there is nothing to fetch.
        /// </summary>
        public static void AllToList<T>(QueryCondition condition, List<GcCatalog> catalogs)
        {
        }

        private static void WalkCatalogs(GcCatalog catalog, Action<GcCatalog> visit)
        {
            foreach (GcCatalog child in catalog.Catalogs)
            {
                visit(child);
                WalkCatalogs(child, visit);
            }
        }

        /// <summary>
        /// The catalogs above this one, nearest first.
        /// </summary>
        [XmlIgnore]
        public List<GcCatalog> Ancestors
        {
            get
            {
                var list = new List<GcCatalog>();
                for (Element p = this.Parent as Element; p != null; p = p.Parent as Element)
                    if (p is GcCatalog)
                        list.Add((GcCatalog)p);
                return list;
            }
        }

        /// <summary>
        /// Hands each element under the catalog (its bill items with their sub items, then its child catalogs
        /// with theirs) to action, in tree order, until action returns true; path is not read.
        /// </summary>
        public bool Dos(string path, Func<Element, bool> action)
        {
            foreach (XmItem item in this.XmItems.Cast<XmItem>().ToList())
                if (DosItem(item, action))
                    return true;
            foreach (GcCatalog child in this.Catalogs)
                if (action(child) || child.Dos(path, action))
                    return true;
            return false;
        }

        /// <summary>
        /// The setting components of the catalog's project, by name.
        /// </summary>
        [XmlIgnore]
        public CatalogComponents Components
        {
            get { return new CatalogComponents(this.GetDocument()); }
        }

        /// <summary>
        /// The project file (package) the catalog belongs to: its project.
        /// </summary>
        [XmlIgnore]
        public Document Package
        {
            get { return this.GetDocument(); }
        }

        private static bool DosItem(XmItem item, Func<Element, bool> action)
        {
            if (action(item))
                return true;
            foreach (object sub in item)
                if (sub is XmItem && DosItem((XmItem)sub, action))
                    return true;
            return false;
        }
    }

    /// <summary>
    /// Where a catalog stands: its code (C), its level (X) and its kind (GcType).
    /// </summary>
    public class CatalogPage
    {
        public string C { get; set; }
        public int X { get; set; }
        public string GcType { get; set; }
    }
}
