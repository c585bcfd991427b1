using System;

namespace RaldaZa.QD2013.Model.工具类.YzglDj
{
    /// <summary>
    /// 材料单价的辅助类
    /// </summary>
    public static class ClDjHelper
    {
        /// <summary>
        /// 路基构件明细的单价辅助
        /// </summary>
        public static class ClDj_LubDj_GjMxHelper
        {
            /// <summary>
            /// 项目的工程量系数：没有另行设置时为 1
            /// </summary>
            [Serializable]
            public class XmGclAndXs
            {
                /// <summary> 系数 </summary>
                public double Xs { get; set; } = 1;
            }
        }
    }
}
