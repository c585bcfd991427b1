using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness {

    /// <summary>
    /// 定价模板调整项目
    /// </summary>
    public class DjmbAdjustment : AdjustmentBase {
        
        /// <summary>
        /// 定价模板类配置条目列
        /// </summary>
        private List<DjmbAdjustmentConfigItem> _detzSt=new List<DjmbAdjustmentConfigItem>();
    }
}
