using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总中待删除的内容：汇总项（按其标识）、消耗量记录与其所在的上级；删除之后清空
    /// </summary>
    public class DelItemModel
    {
        /// <summary> 待删除明细的汇总项的标识 </summary>
        public DelKeyList ClItems { get; } = new DelKeyList();

        /// <summary> 待删除的消耗量记录 </summary>
        public DelHLRecList HLRecs { get; } = new DelHLRecList();

        /// <summary> 待删除内容所在的上级 </summary>
        public Element Parent { get; set; }

        /// <summary> 清空待删除的内容 </summary>
        public void ResetContent()
        {
            ClItems.Clear();
            HLRecs.Clear();
            Parent = null;
        }
    }

    /// <summary> 待删除汇总项的标识 </summary>
    public class DelKeyList : List<object>
    {
        /// <summary> 含与 key 相等的标识（key 为空时为否） </summary>
        public bool Has(object key)
        {
            return key != null && this.Any(p => Equals(p, key) || Equals(p == null ? null : p.ToString(), key.ToString()));
        }
    }

    /// <summary> 待删除的消耗量记录 </summary>
    public class DelHLRecList : List<HLRec>
    {
        /// <summary> 含与 rec 记录同一消耗量的记录 </summary>
        public bool HasObj(HLRec rec)
        {
            return rec != null && this.Any(p => p == rec || (p.HlItem != null && p.HlItem == rec.HlItem));
        }
    }

    /// <summary>
    /// 材料汇总命令的参数：命令名、改动的内容与改动之前的备忘
    /// </summary>
    public class DoCommandEventArgs
    {
        public string CmdName { get; set; }

        public object ChangeItem { get; set; }

        public object ChangeValue { get; set; }
    }
}
