using RaldaZa.QD2013.Model.分析;
using RaldaZa.QD2013.Model;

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
