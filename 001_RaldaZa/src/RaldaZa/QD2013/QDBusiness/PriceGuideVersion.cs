/*
 * Enumerates the XML format versions of the electronic file. Each member carries a Description
 * with its version string and a Remark with its notice. Members are declared out of numeric order,
 * but Enum.GetValues returns them sorted by value, 0 to 5. DzBbUtils keeps a process-wide default.
 */
using RaldaZa.Framework.Core;
using System.ComponentModel;

namespace RaldaZa.QD2013.QDBusiness {
    /// <summary>
    /// 电子文件XML格式版本
    /// </summary>
    public enum PriceGuideVersion {
        /// <summary>
        /// 2.0
        /// 
        /// 闽建价[2018]23号，自2018年7月1日开始施行
        /// </summary>
        [Description("2.0")]
        [Remark("闽建价[2018]23号，自2018年7月1日开始施行")]
        导则2017V3 = 3,
        /// <summary>
        /// 1.2
        /// 
        /// 闽建价[2018]20号，自2018年7月1日开始施行
        /// </summary>
        [Description("1.2")]
        [Remark("闽建价[2018]20号，自2018年7月1日开始施行")]
        导则2017V2 = 2,
        /// <summary>
        /// 1.1
        /// 
        /// 闽建价[2017]64号，自2018年1月1日开始施行
        /// </summary>
        [Description("1.1")]
        [Remark("闽建价[2017]64号，自2018年1月1日开始施行")]
        导则2017V1 = 1,
        /// <summary>
        /// 1.0
        /// 
        /// 闽建价[2017]21号，自2017年7月1日开始施行
        /// </summary>
        [Description("1.0")]
        [Remark("闽建价[2017]21号，自2017年7月1日开始施行")]
        导则2017V0 = 0,

        /// <summary>
        /// 2.1
        /// 
        /// 闽建价[2019]3号，配合闽建筑[2018]41号文关于加强建设工程主要材料和设备价格风险控制实施
        /// </summary>
        [Description("2.1")]
        [Remark("闽建价[2019]3号，配合闽建筑[2018]41号文关于加强建设工程主要材料和设备价格风险控制实施")]
        导则2017V4 = 4,

        /// <summary>
        /// 2.2
        /// 
        /// 闽建价[2019]17号，自2019年8月1日开始施行
        /// </summary>
        [Description("2.2")]
        [Remark("闽建价[2019]17号，自2019年8月1日开始施行")]
        导则2017V5 = 5,
    }

    /// <summary>
    /// Holds the process-wide default version in one static field.
    /// </summary>
    public class DzBbUtils {
        /// <summary>
        /// Not readonly and with no initializer, so until something assigns it the field holds the
        /// enum's zero value, 导则2017V0 with Description "1.0", not the highest-numbered member.
        /// </summary>
        public static PriceGuideVersion DefaultDzBb;
    }
}
