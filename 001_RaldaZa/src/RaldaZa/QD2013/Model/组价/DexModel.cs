using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// 定额
    /// </summary>
    public class DexModel : XmItemModel
    {
        /// <summary>
        /// 单价
        /// </summary>
        private double dj;
        /// <summary>
        /// 材估标识
        /// </summary>
        private string cgTag;
        /// <summary>
        /// 人工标识
        /// </summary>
        private string grTag;
        /// <summary>
        /// 机械标识
        /// </summary>
        private string thTag;
        /// <summary>
        /// 规则标识
        /// </summary>
        private string yzgj;
        /// <summary>
        /// 是否为经验值颠覆型
        /// </summary>
        private bool isJxtzxm;
        /// <summary>
        /// 工程汇总类型
        /// </summary>
        private XmHzType xmHzType;
        /// <summary>
        /// 调整价属性名
        /// </summary>
        private string xmHzPropName;
        /// <summary>
        /// 换算系数
        /// </summary>
        private double xmHzXs;
        /// <summary>
        /// 专业名称
        /// </summary>
        private string specialtyName;
        /// <summary>
        /// 定额类别
        /// </summary>
        private string lb;
        /// <summary>
        /// 定额章
        /// </summary>
        private DeHs deHs;
        /// <summary>
        /// 项目信息列表
        /// </summary>
        private List<XhlModel> xhls;

        /// <summary>
        /// 定额单价
        /// </summary>
        public double DJ { get { return this.dj; } set { this.dj = value; } }

        /// <summary>
        /// 材估汇总标识
        /// </summary>
        public string CgTag { get { return this.cgTag; } set { this.cgTag = value; } }

        /// <summary>
        /// 人工汇总标识
        /// </summary>
        public string GrTag { get { return this.grTag; } set { this.grTag = value; } }

        /// <summary>
        /// 机械汇总标识
        /// </summary>
        public string ThTag { get { return this.thTag; } set { this.thTag = value; } }

        /// <summary>
        /// 规则标识
        /// </summary>
        public string Yzgj { get { return this.yzgj; } set { this.yzgj = value; } }

        /// <summary>
        /// 是否为经验值颠覆型(江西计价依据)
        /// </summary>
        public bool IsJxtzxm { get { return this.isJxtzxm; } set { this.isJxtzxm = value; } }

        /// <summary>
        /// 汇总类型
        /// </summary>
        public XmHzType XmHzType { get { return this.xmHzType; } set { this.xmHzType = value; } }

        /// <summary>
        /// 调整项目属性
        /// </summary>
        public string XmHzPropName { get { return this.xmHzPropName; } set { this.xmHzPropName = value; } }

        /// <summary>
        /// 汇总系数
        /// </summary>
        public double XmHzXs { get { return this.xmHzXs; } set { this.xmHzXs = value; } }

        /// <summary>
        /// 专业名称 [获取或设置定额项归属的专业名称]
        /// </summary>
        public string SpecialtyName { get { return this.specialtyName; } set { this.specialtyName = value; } }

        /// <summary>
        /// 定额类别
        /// </summary>
        public string LB { get { return this.lb; } set { this.lb = value; } }

        /// <summary>
        /// 定额章
        /// </summary>
        public DeHs DeHs { get { return this.deHs; } set { this.deHs = value; } }

        /// <summary>
        /// 项目信息集合
        /// </summary>
        public List<XhlModel> Xhls
        {
            get
            {
                // The getter never returns null: the first read creates an empty list, so callers
                // can add to Xhls without a null check.
                if (this.xhls == null)
                {
                    this.xhls = new List<XhlModel>();
                }
                return xhls;
            }
            // A null assignment is accepted, and the next read replaces it with a new empty list,
            // so setting null clears the collection.
            set { xhls = value; }
        }

        public DexModel()
        {
            // Every new instance starts with the category "未知". LB is only null if it is later set
            // to null explicitly.
            this.LB="未知";
        }

        // Plain values the callers read and write; each keeps the value last set.
        public double bgh { get; set; }
        public string calcExpr { get; set; }
        public string calcExpr2Msg { get; set; }
        public string calcExpr3Msg { get; set; }
        public string calcExpr4Msg { get; set; }
        public string calcExpr5Msg { get; set; }
        public double cyxmax { get; set; }
        public double cyxmin { get; set; }
        public double fsqdl { get; set; }
        public bool gljjsfmszc { get; set; }
        public double hjzfjc { get; set; }
        public string jczjgcdl { get; set; }
        public string jsgcdl { get; set; }
        public string jsgcdlbm { get; set; }
        public double msbgjc { get; set; }
    }
}
