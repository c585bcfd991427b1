using RaldaZa.QD2013.Model.分析;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;

//造价分析选项类

namespace RaldaZa.QD2013.Model.Analyze
{
   /// <summary>
   /// Options for one analysis run. Every flag starts false, so a default instance analyses no
   /// catalog rows, projects or labour, material and machine items.
   /// </summary>
   public class QdAnalzeOption
    {
        //是否删除已经分析的
        public bool IsClear = false;
        //是否分析目录（空行）
        public bool IsAnalzeCatalog = false;
        //是否分析项目
        public bool IsAnalzeXm = false;

        //是否分析人材机（人材机分析可能会消耗比较多资源，目前没有多线程分析）
        public bool IsAnalzeRcl = false;
        //是否先处理工“x404-规费表”特殊
        public bool FirstGs = false;

        //只分析当前费用附表
        public string CurFaName = string.Empty;
   
       /// <summary>
       /// Only the sub-table name and FirstGs are set here; IsClear and the Is… flags stay false
       /// until assigned.
       /// </summary>
       public  QdAnalzeOption(string curFaName = "", bool firstGs = false)
       {
           CurFaName = curFaName;
           FirstGs = firstGs;
       }

       // Plain values the callers read and write; each keeps the value last set.
       public string SameLevelPath { get; set; }

       /// <summary>
       /// 清单项过滤方式
       /// </summary>
       public XmFilterItemFlag Flag { get; set; }

       /// <summary>
       /// 只分析该分组的元素（空表示不按分组过滤）
       /// </summary>
       public string Group { get; set; }

       /// <summary>
       /// 路径隔离时是否要求路径完全相等
       /// </summary>
       public bool IsMaohao { get; set; }

       private readonly Dictionary<string, bool> _groupStates = new Dictionary<string, bool>();

       /// <summary>
       /// 是否设置了该分组的分析开关
       /// </summary>
       public bool ContainsKey(string group)
       {
           return group != null && _groupStates.ContainsKey(group);
       }

       /// <summary>
       /// 分组的分析开关
       /// </summary>
       public bool this[string group]
       {
           get { return _groupStates[group]; }
           set { _groupStates[group] = value; }
       }

       /// <summary>
       /// Whether the run analyses the element for the item: a catalog with IsAnalzeCatalog, a bill item with
       /// IsAnalzeXm, a line (消耗量) with IsAnalzeRcl; the item's group, when the option sets it, must be on.
       /// </summary>
       public bool RuleOpen(Element element, QdAnalzeItem item)
       {
           if (element == null)
               return false;
           bool open = element is GcCatalog ? IsAnalzeCatalog : element is XmItem ? IsAnalzeXm : element is HLItem ? IsAnalzeRcl : true;
           var rule = item == null ? null : item.NodeValue as GsRule ?? item.CoreRule;
           if (open && rule != null && ContainsKey(rule.Group))
               open = this[rule.Group];
           return open;
       }

       /// <summary>
       /// Whether the element is a unit or single project (单位/单项工程), or stands in one.
       /// </summary>
       public bool DwDxgcRuleOpen(Element element)
       {
           GcCatalog catalog = element as GcCatalog ?? element?.AnalzeCatalog;
           return catalog is Dwgc || catalog is Dxgc;
       }
    }

   /// <summary>
   /// 造价分析时清单项的过滤方式
   /// </summary>
   public enum XmFilterItemFlag
   {
       /// <summary>本目录的项目</summary>
       Bmxm,
       /// <summary>下级项目</summary>
       XjXm,
       /// <summary>上级目录下的全部项目</summary>
       XmAll,
       /// <summary>上级或本目录的任意项目</summary>
       AnyXm,
       /// <summary>单位/单项工程</summary>
       DwDxgc,
       /// <summary>只分析单项工程</summary>
       DxgcOnly,
       /// <summary>单位/单项工程中的任意项目</summary>
       AnyXmInDwdxgc,
       /// <summary>同级</summary>
       SameLevel,
       /// <summary>只分析子项</summary>
       ChildOnly,
       /// <summary>当前目录的子项</summary>
       CurCatalogChild,
   }

   public class ClearOption
   {

       public bool IsClearAnalzeItems = true;
       public bool IsClearcacheValue = true;
       public bool IsClearelementsDictionary = true;
       public ClearAnalzeKind ClearAnalzeKind = ClearAnalzeKind.ClearAuto;

       /// <summary>
       /// Every clearing flag defaults to true and the kind to ClearAuto, so new ClearOption()
       /// clears items, cached values and the element dictionary.
       /// </summary>
       public ClearOption(bool aIsClearAnalzeItems = true, bool aIsClearcacheValue = true, bool aIsClearelementsDictionary = true, ClearAnalzeKind kind = ClearAnalzeKind.ClearAuto)
       {
           IsClearAnalzeItems = aIsClearAnalzeItems;
           IsClearcacheValue = aIsClearcacheValue;
           IsClearelementsDictionary = aIsClearelementsDictionary;
           ClearAnalzeKind = kind;
       }

       // Plain values the callers read and write; each keeps the value last set.
       public bool IsRemoveOther { get; set; }
       public bool IsRemoveRuled { get; set; }
   }

}
