using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// 描述一条工料的信息
    /// </summary>
    public class ClInfo
    {
        /// <summary>
        /// 定额子目Id
        /// </summary>
        public long Ident { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string BH { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string GG { get; set; }
        /// <summary>
        /// 引用编号
        /// </summary>
        public string YBH { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string DW { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public double SL { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public double DJ { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string PP { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string LB { get; set; }

        /// <summary>
        /// 源ClInfo BH 
        /// </summary>
        public string CLINFOBH { get; set; }
        /// <summary>
        /// 不含税辅助单价
        /// </summary>
        public string BHSFDJ { get; set; }
        /// <summary>
        /// 不含税单价
        /// </summary>
        public double BHSDJ { get; set; }
        /// <summary>
        /// 系统增值税率
        /// </summary>
        public double XTZZSL { get; set; }
        /// <summary>
        /// 增值税率
        /// </summary>
        public double ZZSL { get; set; }

        /// <summary>
        /// 税前单价
        /// </summary>
        public double SQDJ { get; set; }
        /// <summary>
        /// 税后单价
        /// </summary>
        public double SHDJ { get; set; }
        /// <summary>
        /// 定额级的计算式
        /// </summary>
        public string Jss { get; set; }
        /// <summary>
        /// 计取数量
        /// </summary>
        public double JcSl { get; set; }
        /// <summary>
        /// 预算数量
        /// </summary>
        public double YSSL { get; set; }

        /// <summary>
        /// 消耗式
        /// </summary>
        public string XttzJss { get; set; }
        /// <summary>
        /// 是否是调价调量
        /// </summary>
        public bool IsDjWjtz { get; set; }
        /// <summary>
        /// 定额附加调量系数
        /// </summary>
        public double WjtzXs { get; set; }

        /// <summary>
        /// 主材是否发包
        /// </summary>
        public bool Zycl { get; set; }
        /// <summary>
        /// 主材标识
        /// </summary>
        public string ZyClBs { get; set; }

        /// <summary>
        /// 含量表达式
        /// </summary>
        public string HsLogExp { get; set; }
        /// <summary>
        /// 数量表达式
        /// </summary>
        public string SlLogExp { get; set; }
        /// <summary>
        /// 含量系数表达式
        /// </summary>
        public string HsXsExp { get; set; }

        /// <summary>
        /// 附加的计算式
        /// </summary>
        public string AttachJss { get; set; }
        /// <summary>
        /// 人工费系数表达式
        /// </summary>
        public string RgfXsExp { get; set; }
        /// <summary>
        /// 机械费系数表达式
        /// </summary>
        public string JgXsExp { get; set; }

        /// <summary>
        /// 计算式调整
        /// </summary>
        public string JxtzJss { get; set; }

        /// <summary>
        /// 附加Id
        /// </summary>
        public long AddHsId { set; get; }
        /// <summary>
        /// 跟踪定额编号
        /// </summary>
        public string GjDeBh { get; set; }
        /// <summary>
        /// 附加的含量表达式
        /// </summary>
        public string HsAddExp { get; set; }
        /// <summary>
        /// 附加的外部含量表达式
        /// </summary>
        public string HsOuterAddExp { get; set; }

        /// <summary>
        /// 是否停滞
        /// </summary>
        public virtual bool IsStagnated { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// 子工料列表
        /// </summary>
        public List<ClInfo> ClItems { get; set; }

        /// <summary>
        /// Display text is the code and the name joined by one space, for example BH "01001" and MC
        /// "Cement" give "01001 Cement". The sub-item list ClItems is never created here, so it
        /// stays null until a caller assigns one; nothing else in the class is computed from the
        /// other fields.
        /// </summary>
        public override string ToString()
        {
            // C# string concatenation turns a null operand into an empty string, so this never
            // returns null and never throws: a null BH gives " Cement" with a leading space, a
            // null MC leaves a trailing space, and both null give a single space. Any code that
            // matches or trims this text has to allow for those stray spaces.
            return BH + " " + MC;
        }
    }
}
