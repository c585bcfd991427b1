using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 项目计算上下文，默认指当前 prj.db3
    /// 用于存储计算项目相关的数据
    /// </summary>
    public class CalcContext
    {
        /// <summary>
        /// 工程造价文件编号
        /// </summary>
        public string Qdbh { get; set; }
        /// <summary>
        /// 工程造价文件组件
        /// </summary>
        public IEnumerable<QdComponent> Components { get; set; }
    }
}
