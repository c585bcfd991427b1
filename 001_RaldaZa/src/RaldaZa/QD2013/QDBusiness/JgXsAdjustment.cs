using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 基坑土石方人材机系数项目
    /// </summary>
    public class JgXsAdjustment : AdjustmentBase
    {
        /// <summary>
        /// 定额类配置条目列
        /// </summary>
        private List<JgXsAdjustmentConfigItem> _dulSt = new List<JgXsAdjustmentConfigItem>();
        /// <summary>
        /// 工程类别编号
        /// </summary>
        private string _gclxbh;
        /// <summary>
        /// 调整范围定额反向筛选项目列
        /// </summary>
        private List<JgXsInvertDeItem> _tzfwdefxsxmSt = new List<JgXsInvertDeItem>();

    }
}
