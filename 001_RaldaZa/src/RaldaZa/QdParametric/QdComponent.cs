using RaldaZa.QdParametric.NCalc;

namespace RaldaZa.QdParametric
{
    public class QdComponent
    {
        /// <summary>
        /// 清单部件名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 定额编号
        /// </summary>
        public string Debh { get { return Ration != null ? Ration.BH : ""; } }

        /// <summary>
        /// 定额名称
        /// </summary>
        public string Demc { get { return Ration != null ? Ration.MC : ""; } }

        /// <summary>
        /// 定额单位
        /// </summary>
        public string Dedw { get { return Ration != null ? Ration.DW : ""; } }

        public Ration Ration { get; set; }

        /// <summary>
        /// 计算式
        /// </summary>
        public Expression GclExpr { get; set; }
        
        public bool Exists { get; set; }
    }
}
