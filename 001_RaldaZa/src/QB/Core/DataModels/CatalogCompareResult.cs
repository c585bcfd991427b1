/*
 * Holds a catalog's comparison result as a tree, where each node has a result type and its child
 * results in Items. IsAllValid walks that tree, and GetResultTypeName turns the type into a
 * Chinese display label.
 */
using ObjectsComparer;
using QB.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 分部项比较结果
    /// </summary>
    [Serializable]
     [ComVisible(false)]
    public class CatalogCompareResult : CompareResult<Catalog>
    {

        //目标位置
        public string TargetPosition { get; set; }

        /// <summary>
        /// 比较结果类型
        /// </summary>
        public CatalogCompareResultTypes ResultType { get; set; }

        /// <summary>
        /// 子项
        /// </summary>
        public List<CatalogCompareResult> Items { get; set; }
        /// <summary>
        /// 判断所有项目是否都是有效的
        /// </summary>
        /// <returns>true：所有项目都有效 false：只要有一个不是有效的说明存在冲突</returns>
        public bool IsAllValid()
        {
            // Recursive: a node counts only if it is Valid and has a non-null Items list whose
            // nodes all count. An empty list passes, because All over no elements is true. A Valid
            // leaf with Items null gives false.
            if (ResultType == CatalogCompareResultTypes.Valid)
            {
                if (Items == null)
                    return false;
             
                return (Items.All(i => i.IsAllValid()));
            }
            return false;
        }

        public string GetResultTypeName()
        {
            // Any value outside the five listed cases gives 未知.
            switch (ResultType)
            {
                case CatalogCompareResultTypes.Valid:
                    return "无冲突";
                case CatalogCompareResultTypes.Conflict:
                    return "存在冲突";
                case CatalogCompareResultTypes.Modified:
                    return "被修改";
                case CatalogCompareResultTypes.Inserted:
                    return "新增";
                case CatalogCompareResultTypes.Deleted:
                    return "被删除";
                default:
                    return "未知";
            }
        }
    }
}
