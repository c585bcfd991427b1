using System;

namespace RaldaZa.QdParametric
{
    public abstract class HsBase
    {
        /// <summary>
        /// 说明
        /// </summary>
        public string HsInfo { get; set; }

        /// <summary>
        /// 日志
        /// </summary>
        public string HsLog { get; set; }

        /// <summary>
        /// 影响相应flX的计算序号
        /// </summary>
        public abstract int Index { get; }

        /// <summary>
        /// 运算类型
        /// (单向运算/累积运算)
        /// </summary>
        public abstract int Type { get; }

        /// <summary>
        /// 运算名称
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// 是否可以执行
        /// </summary>
        /// <returns></returns>
        public bool CanExec()
        {
            // An item with an empty or null Name is not executable. The kinds shown return fixed
            // group names and always pass.
            return !string.IsNullOrEmpty(Name);
        }

        public override string ToString()
        {
            // Shows the group name, so items of the same kind display alike.
            return Name;
        }

        /// <summary>
        /// 换算项的位置（Seq 1 为主材）
        /// </summary>
        public HsCoOrdinate CoOrdinate { get; set; } = new HsCoOrdinate();

        public HsDisplayType DisplayType { get; set; }
    }
}
