/*
 * Runs the enabled checks of one ElementCheckPlan over Element objects, either singly or by
 * walking catalog trees, and records which elements fail which items. The constructor gathers one
 * instance of every IElementCheck type through ElementCheckUtils.GetChecks. Each DoCheck overload
 * walks its structure down to CheckAction, which classifies the element with AccordType, picks the
 * plan's enabled groups and the items whose ElementType overlaps that class, and runs the matching
 * checks through GetAction. A failed check goes to AddErrorInfo, which fills two indexes that grow
 * across calls for the life of the helper, and GetErrorInfo and GetErrorInfo1 hand them out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    public class ElementCheckHelper : IDisposable
    {
        private readonly ElementCheckPlan _plan;
        //检验Action委托集合
        private readonly List<IElementCheck> _checkActionList;
        //错误信息集合(for UnitTest)

        private Dictionary<Element, List<ElementCheckItem>> _checkErrors;
        /// <summary>
        /// The inverse of _checkErrors, mapping each item to the elements that failed it;
        /// AddErrorInfo keeps the two in step.
        /// </summary>
        private Dictionary<ElementCheckItem, List<Element>> _checkErrors1;
        private IDocumentWorkspace _workspace;

        /// <summary>
        /// 清理公用的缓存
        /// </summary>
        public void ClearCommonCache()
        {
            this._workspace = null;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="plan"></param>
        public ElementCheckHelper(ElementCheckPlan plan, IDocumentWorkspace workspace)
        {
            _plan = plan;
            _workspace = workspace;
            // One instance of every IElementCheck type found, built once per helper and reused for
            // every element.
            _checkActionList = ElementCheckUtils.GetChecks();
            _checkErrors = new Dictionary<Element, List<ElementCheckItem>>();
            _checkErrors1 = new Dictionary<ElementCheckItem, List<Element>>();
        }

        /// <summary>
        /// 重载接口方法
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 检查单一工料
        /// </summary>
        /// <param name="element"></param>
        public void DoCheck(Element element)
        {
            CheckAction(element);
        }




        /// <summary>
        /// 检查单一章节
        /// </summary>
        /// <param name="catalog"></param>
        public void DoCheck(GcCatalog catalog)
        {
            // Recurses into nested catalogs to any depth; no ClHzHelper is passed, so a check that
            // takes one receives null.
            foreach (Element element in catalog.Elements)
            {
                this.CheckAction(element);
            }

            foreach (GcCatalog x in catalog.Catalogs)
            {
                this.DoCheck(x);
            }
        }

        /// <summary>
        /// 检查单位工程
        /// </summary>
        /// <param name="xmItem"></param>
        public void DoCheck(XmItem xmItem)
        {
            // One helper built from this item's Workspace is shared by every element check in this
            // call.
            ClHzHelper clHzHelper = new ClHzHelper(xmItem.Workspace);
            // Unlike the GcCatalog overload, this walks a fixed four catalog levels below
            // WorkProjectCatalog.
            foreach (GcCatalog catalog in xmItem.WorkProject.WorkProjectCatalog.Catalogs)
            {
                foreach (Element element in catalog.Elements)
                {
                    CheckAction(element, clHzHelper);
                }

                foreach (GcCatalog catalog1 in catalog.Catalogs)
                {
                    foreach (Element element in catalog1.Elements)
                    {
                        CheckAction(element, clHzHelper);
                    }

                    foreach (GcCatalog catalog2 in catalog1.Catalogs)
                    {
                        foreach (Element element in catalog2.Elements)
                        {
                            CheckAction(element, clHzHelper);
                        }

                        foreach (GcCatalog catalog3 in catalog2.Catalogs)
                        {
                            foreach (Element element in catalog3.Elements)
                            {
                                CheckAction(element, clHzHelper);
                            }
                        }
                    }

                    xmItem.WorkProject.WorkProjectCatalog.GetAllElements();
                }
            }
        }

        /// <summary>
        /// 检查单项工程
        /// </summary>
        /// <param name="fyItem"></param>
        public void DoCheck(FyItem fyItem)
        {
            fyItem.DanXiangMxs.ForEach(xm =>
            {
                // DoCheck(XmItem) builds its ClHzHelper from xm.Workspace, so the parent's
                // workspace is copied in first.
                xm.Workspace = fyItem.Workspace;
                DoCheck(xm);
            });
        }

        /// <summary>
        /// 对单一对象行检查
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public KeyValuePair<Element, List<ElementCheckItem>> CheckAction(Element element, ClHzHelper clHzHelper = null)
        {
            // The element's kind from AccordType; an item applies when ANDing its ElementType with
            // this kind does not give None.
            CheckElementType type = AccordType(element);
            //遍历其中的组
            foreach (var group in _plan.ElementCheckGroups.Where(g => g.Value))
            {
                //遍历其中的条目
                foreach (var item in group.Key.CheckItems.Where(x => x.Value && (x.Key.ElementType & type) != CheckElementType.None))
                {
                    // An item whose Name matches no check's CheckItem runs nothing and records no
                    // error.
                    foreach (var action in _checkActionList.Where(_checkAction => _checkAction.CheckItem == item.Key.Name))
                    {
                        // A true result from the check's Test counts as a failure of that item.
                        if (GetAction(item.Key, clHzHelper).Invoke(element))
                        {
                            // item.Key.HaveRepair is the item's HaveRepair flag. Because DefaultFixProblem
                            // returns true, repairable items are never recorded as errors.
                            if (item.Key.HaveRepair)
                            {
                                // 检查失败，自动纠正
                                if (!DefaultFixProblem(element, item.Key))
                                {
                                    AddErrorInfo(element, item.Key);
                                }
                            }
                            else
                            {
                                AddErrorInfo(element, item.Key);
                            }
                        }
                    }
                }
            }

            // The list holds errors from earlier calls on the same element as well, and a repeated
            // call appends the item again.
            if (_checkErrors.ContainsKey(element))
            {
                return new KeyValuePair<Element, List<ElementCheckItem>>(element, _checkErrors[element]);
            }

            // With no errors, the default pair comes back, with both Key and Value null.
            return new KeyValuePair<Element, List<ElementCheckItem>>();
        }

        /// <summary>
        /// Example: a RexElement with HasDmbh gives 定额 and one without gives 补充定额; DeComponent maps
        /// the same way to 换算 or 补充换算, ClElement to 材料, and any other element to None.
        /// </summary>
        private static CheckElementType AccordType(Element element)
        {
            CheckElementType type;
            if (element is RexElement)
            {
                type = ((RexElement)element).HasDmbh ? CheckElementType.定额 : CheckElementType.补充定额;
            }
            else if (element is DeComponent)
            {
                type = ((DeComponent)element).HasDmbh ? CheckElementType.换算 : CheckElementType.补充换算;
            }
            else
            {
                type = element is ClElement ? CheckElementType.材料 : CheckElementType.None;
            }

            return type;
        }

        private Func<Element, bool> GetAction(ElementCheckItem item, ClHzHelper clHzHelper = null)
        {
            // First cannot fail when called from CheckAction, which gets here only after finding a
            // check with this name.
            IElementCheck action = _checkActionList.Where(x => x.CheckItem == item.Name).First();
            // Dispatch is by runtime class name; that one check receives the element cast with as,
            // so a non-ClElement arrives as null, together with a ClHzHelper that may be null.
            switch (action.GetType().Name)
            {
                case "_190017检验_工料表_调价材料汇总表":
                    return x => (action as _190017检验_工料表_调价材料汇总表).Test(x as ClElement, clHzHelper);
                default:
                    return x => action.Test(x);
            }

        }

        /// <summary>
        /// 作为默认修复方法的方法
        /// </summary>
        /// <param name="element"></param>
        public bool DefaultFixProblem(Element element, ElementCheckItem item)
        {
            return true;
        }

        /// <summary>
        /// 作为报告错误信息的方法
        /// </summary>
        /// <param name="element"></param>
        public void AddErrorInfo(Element element, ElementCheckItem item)
        {
            // Each index creates its list on the first error for a key and appends after that.
            if (!_checkErrors.ContainsKey(element))
            {
                _checkErrors.Add(element, new List<ElementCheckItem> { item });
            }
            else
            {
                _checkErrors[element].Add(item);
            }

            if (!_checkErrors1.ContainsKey(item))
            {
                _checkErrors1.Add(item, new List<Element> { element });
            }
            else
            {
                _checkErrors1[item].Add(element);
            }
        }

        public void InsertErrorInfo(Element element, ElementCheckItem item, Element e)
        {
            // Records the pair into both indexes exactly as AddErrorInfo does.
            if (!_checkErrors.ContainsKey(element))
            {
                _checkErrors.Add(element, new List<ElementCheckItem> { item });
            }
            else
            {
                _checkErrors[element].Add(item);
            }

            if (!_checkErrors1.ContainsKey(item))
            {
                _checkErrors1.Add(item, new List<Element> { element });
            }
            else
            {
                _checkErrors1[item].Add(element);
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so later checks on this helper still change
        /// what callers hold.
        /// </summary>
        public Dictionary<Element, List<ElementCheckItem>> GetErrorInfo()
        {
            return _checkErrors;
        }

        public Dictionary<ElementCheckItem, List<Element>> GetErrorInfo1()
        {
            return _checkErrors1;
        }
    }
}
