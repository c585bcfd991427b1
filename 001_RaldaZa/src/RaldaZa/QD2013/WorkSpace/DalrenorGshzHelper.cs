/*
 * Edits the tree of fee items in a 纯甲方 fee summary. Add, insert, add-child, delete and move all
 * act on the tree's focused row. New rows carry a DalrenorGsFyItem built from the fee at
 * ZjUI.SelectedFyIndex in FyList. Deletion and template loading run inside DalrenorGsHzInfo.Do
 * with a description. DalrenorGsFyCfg reads the named fee templates, and LoadFromGsFyMb replaces
 * the fee list and rebuilds the tree from one of them.
 */
using RaldaZa.UIControl;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// 纯甲方工程费项汇总帮助类
    /// </summary>
    public class DalrenorGshzHelper
    {
        //要操作的树
        private cxTreeList OperatingTreeList;

        //纯甲方工程费项汇总要操作的数据
        private DalrenorGsHzInfo DalrenorGsHzInfo;

        /// <summary>
        /// Both arguments are stored as given; every edit method reads the tree's FocusedNode or
        /// Nodes, so treeList must not be null when those methods are called.
        /// </summary>
        public DalrenorGshzHelper(cxTreeList treeList, DalrenorGsHzInfo aDalrenorGsHzInfo)
        {
            OperatingTreeList = treeList == null ? null : treeList;
            DalrenorGsHzInfo = aDalrenorGsHzInfo;
        }

        /// <summary>
        /// 在添加或插入时检查行是否有效，因为有输入时
        /// </summary>
        private void CheckView()
        {
            //如果当前行是费项列表行
            if (OperatingTreeList.FocusedNode != null)
            {
                // A focused node with Id 0 moves the focus to Nodes[0], the first top-level row.
                if (OperatingTreeList.FocusedNode.Id == 0)
                {
                    OperatingTreeList.FocusedNode = OperatingTreeList.Nodes[0];
                }
                // A focused row whose FyCode is two characters long, such as "01", hands the focus
                // to the previous visible row, so the new row is placed relative to that row.
                var focusedFycode = OperatingTreeList.FocusedNode.GetValue("FyCode");
                if (focusedFycode != null && focusedFycode.ToString().Length == 2)
                {
                    OperatingTreeList.FocusedNode = OperatingTreeList.FocusedNode.PrevVisibleNode;
                }
            }
        }


        public bool DoAdd()
        {
            // A negative SelectedFyIndex means no fee is chosen, and nothing is added.
            if (ZjUI.SelectedFyIndex < 0)
            {
                return false;
            }

            CheckView();

            // The new node's Tag is a one-element Units array holding a fresh fee item named
            // 新增费用项. Afterwards the focus goes back to the first row, not to the new one.
            var node = OperatingTreeList.AppendNode(OperatingTreeList.FocusedNode);
            var nFyItem = new DalrenorGsFyItem(null, DalrenorGsHzInfo.FyList[ZjUI.SelectedFyIndex]);
            nFyItem.XmName = "新增费用项";
            node.Tag = new Units[] { nFyItem };
            OperatingTreeList.MoveFirst();
            return true;
        }

        /// <summary>
        /// 插入本行同级费项
        /// </summary>
        public bool DoInsert()
        {
            if (ZjUI.SelectedFyIndex < 0)
            {
                return false;
            }

            CheckView();

            // Unlike in DoAdd, the new row from PrependNode keeps the focus.
            var node = OperatingTreeList.PrependNode(OperatingTreeList.FocusedNode);
            var nFyItem = new DalrenorGsFyItem(null, DalrenorGsHzInfo.FyList[ZjUI.SelectedFyIndex]);
            nFyItem.XmName = "新增同级费项";
            node.Tag = new Units[] { nFyItem };
            OperatingTreeList.FocusedNode = node;//TreeListNode寻路
            return true;
        }

        /// <summary>
        /// 删除 选中行 以及所有清单项(同时会删除下级子)行
        /// </summary>
        public bool DoDel()
        {
            //FocusedNode为根行，则退出
            if (OperatingTreeList.FocusedNode == null
                || OperatingTreeList.FocusedNode.ParentNode == null)
            {
                return false;
            }

            // The fee item is found in the tree's Dataset by matching both codes. For example, for
            // a focused row with FyFlCode A1 under a parent with A, an item qualifies only when
            // its FyFlCode is A1 and its FyParent's FyFlCode is A. Only the first match, list[0],
            // is deleted.
            var delSuc = false;
            var list = (from Element element in OperatingTreeList.Dataset.Body
                        where element != null
                        let fyItem = element as DalrenorGsFyItem
                        where fyItem != null
                        where fyItem.FyFlCode != null
                        where OperatingTreeList.FocusedNode.GetValue("FyFlCode") != null
                        where fyItem.FyFlCode == OperatingTreeList.FocusedNode.GetValue("FyFlCode").ToString()
                        where fyItem.FyParent != null
                        where OperatingTreeList.FocusedNode.ParentNode.GetValue("FyFlCode") != null
                        where fyItem.FyParent.FyFlCode == OperatingTreeList.FocusedNode.ParentNode.GetValue("FyFlCode").ToString()
                        select fyItem).ToList();
            var iscascade = false; //是否存在联动行

            var delLinkCount = 0;
            if (list.Count > 0)
            {
                var fyItem = list[0];

                // ToArray takes a snapshot of Body; the removal loop below uses the same snapshot
                // pattern so it can call Remove while iterating.
                foreach (var _element in DalrenorGsHzInfo.Dataset.Body.ToArray())
                {
                    var element = _element as CzljLineLink; //消耗量明细行
                    if (element == null)
                    {
                        continue;
                    }

                    if (element.MasterElement == fyItem)
                    {
                        delLinkCount++;
                    }
                }
                // When any CzljLineLink has this item as its MasterElement, the user must confirm
                // the cascade; answering No returns false with nothing removed.
                if (delLinkCount > 0)
                {
                    if (MessageBox.Show(Lang._("C_TIP_CASCADE_DELETE"), ConfigurationUtil.GetCaption(),
                    MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return delSuc;
                    }
                    iscascade = true;
                }
                // The links are removed first and the item last, all in one Do call. Its
                // description gains 及单位数据 when links were confirmed, and delSuc turns true only
                // when this lambda runs.
                DalrenorGsHzInfo.Do(() =>
                    {
                        foreach (var _element in DalrenorGsHzInfo.Dataset.Body.ToArray())
                        {
                            var element = _element as CzljLineLink; //消耗量明细行

                            if (element == null)
                            {
                                continue;
                            }

                            if (element.MasterElement == fyItem)
                            {
                                DalrenorGsHzInfo.Remove(element);
                            }
                        }

                        DalrenorGsHzInfo.Remove(fyItem);
                        delSuc = true;
                    }, @"删除费项行" + (iscascade ? @"及单位数据" : string.Empty), true);
            }



            // Returns false when no item matched, the cascade was declined, or the lambda did not
            // run.
            return delSuc;
        }

        /// <summary>
        /// 在当前行的下方添加子行(子行就是清单)
        /// 规定一行的子行和同级行都是清单行
        /// </summary>
        public bool DoAddChild()
        {
            if (ZjUI.SelectedFyIndex < 0)
            {
                return false;
            }

            // There is no CheckView here, so the focused row is used as it is; the new item is
            // named 新增子费项 and takes the focus.
            var node = OperatingTreeList.AppendNode(OperatingTreeList.FocusedNode);
            var nFyItem = new DalrenorGsFyItem(null, DalrenorGsHzInfo.FyList[ZjUI.SelectedFyIndex])
            {
                XmName = "新增子费项"
            };
            node.Tag = new Units[] { nFyItem };
            OperatingTreeList.FocusedNode = node;

            return true;
        }

        public bool DoMoveUp()
        {
            bool result;

            // Moving up is refused when there is no focus, when the row is top-level, or when it
            // is already first among its siblings (index 0).
            if (OperatingTreeList.FocusedNode == null ||
                OperatingTreeList.FocusedNode.ParentNode == null ||
                OperatingTreeList.FocusedNode.ParentNode.Nodes.IndexOf(OperatingTreeList.FocusedNode) == 0)
            {
                result = false;
            }
            else
            {
                OperatingTreeList.MoveFocusedNodeTo(enMoveDire.Up, true);
                result = true;
            }

            return result;
        }

        public bool DoMoveDown()
        {
            bool result;

            // The last sibling cannot move down: with three siblings, index 2 equals Count - 1, so
            // the result is false.
            if (OperatingTreeList.FocusedNode == null ||
                OperatingTreeList.FocusedNode.ParentNode == null ||
                OperatingTreeList.FocusedNode.ParentNode.Nodes.IndexOf(OperatingTreeList.FocusedNode) ==
                OperatingTreeList.FocusedNode.ParentNode.Nodes.Count - 1)
            {
                result = false;
            }
            else
            {
                OperatingTreeList.MoveFocusedNodeTo(enMoveDire.Down, true);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 加载某个自定义方案
        /// </summary>
        /// <param name="gsFyMb"></param>
        public void LoadFromGsFyMb(GsFyMb gsFyMb)
        {
            // gsFyMb must not be null, and GetGsFyMb returns null for an unknown name.
            DalrenorGsHzInfo.Do(
                () =>
                {
                    var DalrenorGsFyList = DalrenorGsHzInfo.DalrenorGsFyList;
                    Action<DalrenorGsFyItem> act = DalrenorGsFyList.RemoveItem;
                    DalrenorGsFyList.ForEach(act);
                    foreach (var item in gsFyMb.DalrenorGsFyItems)
                    {
                        // Each template entry becomes a new fee item built from its FyCode,
                        // FyName, FyFlCode and FilterParentFymbCode, with 0 as the last argument.
                        DalrenorGsFyList.AddNewItem(item.FyCode, item.FyName, item.FyFlCode, item.FilterParentFymbCode, 0);
                    }
                    var list = OperatingTreeList.Nodes;
                    if (list != null)
                    {
                        // Clear is called until the tree's node collection reports a Count of 0;
                        // InitView then rebuilds the rows from the new fee list.
                        while (true)
                        {
                            if (list.Count != 0)
                            {
                                OperatingTreeList.Nodes.Clear();
                                continue;
                            }
                            break;
                        }
                    }
                    DalrenorGsHzInfo.InitView(OperatingTreeList, DalrenorGsHzInfo.DalrenorGsFyList);
                }
            );
        }
    }

    /// <summary>
    /// Templates are loaded from the DalrenorFyMb settings file on first access and kept for the rest of
    /// the process.
    /// </summary>
    public static class DalrenorGsFyCfg
    {
        private static Dictionary<string, GsFyMb> _AllGsFyMbs;

        public static Dictionary<string, GsFyMb> AllGsFyMbs
        {
            get
            {
                // Each child of the XML root becomes a template keyed by its element's local name;
                // two children with the same name make ToDictionary throw an ArgumentException.
                if (_AllGsFyMbs == null)
                {
                    var filename = SystemSettingsPath.DalrenorFyMb;

                    var xdoc = XmlHelper.ReadXml(filename);
                    _AllGsFyMbs = xdoc.Root.Elements().ToDictionary(_ => _.Name.LocalName, _ => new GsFyMb(_));
                }
                return _AllGsFyMbs;
            }
        }

        public static GsFyMb GetGsFyMb(string mbmc)
        {
            // Returns null, not an exception, for a name that is not a key.
            return AllGsFyMbs.ContainsKey(mbmc) ? AllGsFyMbs[mbmc] : null;
        }
    }
}
