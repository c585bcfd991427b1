using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Resources
{
    /// <summary>
    /// 费用树节点的类型名: the names the special-item template fills give the fee-tree nodes
    /// (QtxmXxMb.ResetFyTable), and the fee kind each node type is filled as.
    /// </summary>
    public static class XmResources
    {
        /// <summary>工程类型</summary>
        public const string Gclx = "工程类型";
        /// <summary>项目工程</summary>
        public const string Xmgc = "项目工程";
        /// <summary>项目工程's caption</summary>
        public const string XmgcName = "项目工程";
        /// <summary>项目材料费</summary>
        public const string Xmclf = "项目材料费";
        /// <summary>项目工程量</summary>
        public const string Xmgcl = "项目工程量";
        /// <summary>单项计划</summary>
        public const string Dxjh = "单项计划";
        /// <summary>其他项目</summary>
        public const string Qtxm = "其他项目";
        /// <summary>不可竞争施工费</summary>
        public const string Bdsgf = "不可竞争施工费";
        /// <summary>大型设备进出场</summary>
        public const string Dspj = "大型设备进出场";
        /// <summary>危险作业意外伤害保险</summary>
        public const string Vrfmrj = "危险作业意外伤害保险";
        /// <summary>固定资产</summary>
        public const string Gdzc = "固定资产";
        /// <summary>新增资产</summary>
        public const string Xzzc = "新增资产";

        /// <summary>
        /// The fee kind a node of each type is filled as.
        /// </summary>
        public static readonly Dictionary<string, string> TypeToSelectedFees = new Dictionary<string, string>
        {
            { Gclx, "其他项目费" }
        };
    }
}
