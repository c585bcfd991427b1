/*
 * Looks up items in one bill item's tree and sends chosen guide quotas to the workspace.
 * LvDirManager pairs a guide manager with an LvItemManager rooted at that item, and LvItemManager
 * searches the tree by ID depth-first at each call. Both child listing and ExDdStandard first
 * check that the qdid is in that tree. ExDdStandard reads each chosen DataRow, derives a code from
 * it and sends one Add request per new code. GuideRowExtensions read row columns that may be
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare.新清单指引
{
    /// <summary>
    /// 清单指引的清单目录：指引管理器与一条清单所在的项目树
    /// </summary>
    public class LvDirManager
    {
        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private LvDirManager(ListingGuideManager manager, LvItemManager itemManager)
        {
            Manager = manager;
            ItemManager = itemManager;
        }

        public static LvDirManager GetInstance(ListingGuideManager manager, XmItem qd)
        {
            // A new LvItemManager is built over qd on each call, and its lookups walk the tree as
            // it stands when they run.
            return new LvDirManager(manager, new LvItemManager(qd));
        }

        public ListingGuideManager Manager { get; private set; }

        public LvItemManager ItemManager { get; private set; }

        /// <summary>
        /// 清单 qdid 下、上级为 parentId 的项目（不含已删除的）
        /// </summary>
        public List<XmItem> GetItemsByParentId(string qdid, string parentId)
        {
            // Returns an empty list when parentId or qdid is not in the tree or the parent has no
            // child collection. Otherwise it returns, as a new list, the parent's direct children
            // not marked Deleted.
            XmItem parent = ItemManager.GetItem(parentId);
            if (parent == null || parent.XmItems == null || ItemManager.GetItem(qdid) == null)
                return new List<XmItem>();
            return parent.XmItems.Cast<XmItem>().Where(x => !x.Deleted).ToList();
        }
    }

    /// <summary>
    /// 一条清单所在项目树（清单及其下各项）的按 ID 查找
    /// </summary>
    public class LvItemManager
    {
        private readonly XmItem _root;

        public LvItemManager(XmItem root)
        {
            _root = root;
        }

        public XmItem GetItem(string id)
        {
            return Find(_root, id);
        }

        /// <summary>
        /// Pre-order search: a node is checked before its children and the first match wins, so
        /// with duplicate IDs the one met first in child order is returned. A null root or an ID
        /// absent from the tree gives null.
        /// </summary>
        private static XmItem Find(XmItem item, string id)
        {
            if (item == null)
                return null;
            if (item.ID == id)
                return item;
            if (item.XmItems == null)
                return null;
            foreach (XmItem child in item.XmItems)
            {
                XmItem found = Find(child, id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>
    /// 按常规目录调用定额时用的项目管理
    /// </summary>
    public class LvNormalDirManager
    {
        /// <summary>
        /// Holds only the item tree; ExDdStandard uses it to check that qdid exists.
        /// </summary>
        public LvNormalDirManager(LvItemManager itemManager)
        {
            ItemManager = itemManager;
        }

        public LvItemManager ItemManager { get; private set; }
    }

    /// <summary>
    /// 指引定额的调用
    /// </summary>
    public static class StatusManager
    {
        /// <summary>
        /// 把选中的指引定额（行的 bh 列，无此列时取 de 列“[”前的部分）调入工作区，放在清单 qdid 下；
        /// 清单下已有（deItems 中同编号）的定额不再调入
        /// </summary>
        public static void ExDdStandard(LvNormalDirManager dirManager, List<XmItem> deItems, string qdid, DataRow[] choiceItem,
            List<ZcProp> zcProps, Dictionary<string, string> standardDict, string memo, IDocumentWorkspace workspace)
        {
            // Returns without sending anything when the workspace or the choices are null or qdid
            // is not in the tree.
            if (workspace == null || choiceItem == null || dirManager.ItemManager.GetItem(qdid) == null)
                return;
            foreach (DataRow row in choiceItem.Where(r => r != null))
            {
                // The bh column is used whenever the table has it; otherwise de is cut at the
                // first '['. Example: "A1-5[换] " gives "A1-5". A DBNull value converts to an empty
                // string.
                string bh = Convert.ToString(row.Table.Columns.Contains("bh") ? row["bh"] : row["de"]).Split('[')[0].Trim();
                // Rows with a blank code, or a code already matching a BH in deItems, are skipped.
                // Codes sent earlier in this loop are not added to deItems, so two rows with the
                // same code are both sent.
                if (bh.Length == 0 || deItems.Any(x => x.BH == bh))
                    continue;
                // Each request carries only the code, name and unit; name and unit are null when
                // the row lacks an mc or dw column.
                workspace.InvokeData(new InvokeDataObj
                {
                    Kind = InvokeDataActionKind.Add,
                    Data = new RationData
                    {
                        RationBh = bh,
                        RationMc = row.Table.Columns.Contains("mc") ? Convert.ToString(row["mc"]) : null,
                        RationUnit = row.Table.Columns.Contains("dw") ? Convert.ToString(row["dw"]) : null
                    }
                });
            }
        }
    }

    /// <summary>
    /// 指引项目行的取值
    /// </summary>
    public static class GuideRowExtensions
    {
        public static string GetValueAsString(this DataRow row, string column)
        {
            // An absent column gives an empty string, and so does a DBNull value through
            // Convert.ToString.
            return row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : string.Empty;
        }

        /// <summary>取不到或不是整数时为 -1</summary>
        public static int GetValueAsInt(this DataRow row, string column)
        {
            int value;
            // Example: "12" gives 12, while "", "1.5" or an absent column gives -1.
            return int.TryParse(row.GetValueAsString(column), out value) ? value : -1;
        }
    }
}
