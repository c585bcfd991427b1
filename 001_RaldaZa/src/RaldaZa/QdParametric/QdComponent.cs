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

        /// <summary>
        /// 部件在当前清单中的序号
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 定额编号
        /// </summary>
        public string BH { get; set; }

        /// <summary>
        /// 类别："1" 为定额
        /// </summary>
        public string LB { get; set; }

        /// <summary>
        /// 数据来源（系统、其他城市、四川定额）
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// 规格（如管径）
        /// </summary>
        public string Scale { get; set; }

        /// <summary>
        /// 所属清单的编码
        /// </summary>
        public string Tzjbr_Code { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string DWMC { get; set; }

        /// <summary>
        /// 工程量单位系数
        /// </summary>
        public string GCLDWXS { get; set; }

        /// <summary>
        /// 单价（文本）
        /// </summary>
        public string DJ { get; set; }

        /// <summary>
        /// 工程量
        /// </summary>
        public double GCLS { get; set; }

        /// <summary>
        /// 合价（文本）
        /// </summary>
        public string HJ { get; set; }

        /// <summary>
        /// 显示的编码：定额编号及名称
        /// </summary>
        public string DisplayCode
        {
            get { return Ration != null ? Ration.DisplayCode : Name; }
        }
    }
}
