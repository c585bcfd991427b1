/*
 * Containers for a norm's own-resource materials. DwZyClSbItemsList wraps one replace list and
 * counts its entries, and each entry maps the summary items it replaces to own materials.
 * Alongside are a helper that returns its argument unchanged and constants naming material
 * categories.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.材料;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 定额的自有资源材料：每条为一种自有材料，带它所替换的汇总项（ClItemReplace：汇总项 → 自有材料）
    /// </summary>
    public class DwZyClSbItemsList
    {
        private readonly DwZyClSbItemReplaceList _items = new DwZyClSbItemReplaceList();

        /// <summary> 自有材料的条数 </summary>
        public int Count
        {
            // Counts replace entries, not the pairs inside their ClItemReplace maps.
            get { return _items.ItemList.Count; }
        }

        /// <summary> 自有材料的各条 </summary>
        public DwZyClSbItemReplaceList GetItemList()
        {
            return _items;
        }
    }

    public class DwZyClSbItemReplaceList
    {
        public List<DwZyClSbItemReplace> ItemList { get; } = new List<DwZyClSbItemReplace>();
    }

    /// <summary>
    /// 一条自有材料：替换哪些汇总项，各替换为哪条自有材料
    /// </summary>
    public class DwZyClSbItemReplace : Element
    {
        /// <summary>
        /// Being keyed by ClHzItem, one entry maps a given summary item to at most one own
        /// material.
        /// </summary>
        public Dictionary<ClHzItem, DwZyClSbItem> ClItemReplace { get; } = new Dictionary<ClHzItem, DwZyClSbItem>();
    }

    /// <summary> 检查取得的值 </summary>
    public static class CSTls
    {
        /// <summary> 取得的值（原样返回） </summary>
        public static T Exam<T>(T value)
        {
            // Any value, null included, is returned as given.
            return value;
        }
    }

    /// <summary> 自有材料类型对应的材料类别 </summary>
    public static class StringRes
    {
        public const string A0011 = "供材";
        public const string A0012 = "定设";
        public const string A0013 = "甲供";
        public const string A0014 = "暂估主材";
        public const string A0015 = "乙供";
    }
}
