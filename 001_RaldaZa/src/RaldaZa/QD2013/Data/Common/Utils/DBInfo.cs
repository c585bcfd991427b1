using System;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// [NonSerialized] keeps FileName and Path out of binary serialization only. XmlSerializer
    /// ignores it and writes these public fields as elements. PayTaxMode and ReleDate have no XmlAttribute, so
    /// XmlSerializer writes them as child elements while the other properties are attributes.
    /// </summary>
    [Serializable]
    public class DBInfo
    {
        /// <summary>
        /// 本地文件名（南京登录过程使用，其他可忽略）
        /// </summary>
        [NonSerialized]
        public string FileName;
        /// <summary>
        /// 本地路径（南京登录过程使用，其他可忽略）
        /// </summary>
        [NonSerialized]
        public string Path;

        /// <summary>
        /// 编号。每个资料库的识别码。
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID { get; set; }

        /// <summary>
        /// 读出该信息的库类型（如 SQLite），不存盘
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DbName { get; set; }

        /// <summary>
        /// 读出该信息的库文件，不存盘
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DbFile { get; set; }

        /// <summary>
        /// 编号。每个资料库的识别码。
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BH { get; set; }

        /// <summary>
        /// 名称。对应服务器中可以下载的数据包表中的DataName字段。
        /// 在查询专业清单定额库中有用到。
        /// 如：[清单库标准版][清单库示例][标准定额库][示例定额库][标准定额库][标准定额库-多专业]
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DataName { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProjectName { get; set; }

        /// <summary>
        /// 专业名称 土建
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Specialty { get; set; }

        /// <summary>
        /// 分类名称，如:清单库，定额库，组价模板库等。
        /// 用于存放 南京的Sheet名称。
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TypeName { get; set; }

        /// <summary>
        /// 资源类型,如[标准版][示例版],从服务器返回的。
        /// 在打开时如果为示例版或试用版则不需要校验序列号。
        /// 检查服务器中更新资料库和服务器中下载资料库时用到的。
        /// 如：标准版 清单库示例版 清单库[标准版][清单库示例]等等
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ResourceType { get; set; }

        /// <summary>
        /// 价值    定额库的计价模式 [招标][投标][核准].聊城为：[招标][申报][核准]
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ValuModel { get; set; }

        /// <summary>
        /// ver    版本号：如：2009，2010
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ver { get; set; }

        /// <summary>
        /// 发行日期。格式： DateTime:2011-08-12
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DateTime? ReleDate { get; set; }

        /// <summary>
        /// 状态。 0:可用  1：不可用(程序所在的目录不可使用)  2：已经禁用(在禁用库中有记录)
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int State { get; set; }

        /// <summary>
        /// 是否为其他方式制作的库(用户自行使用制库工具制作的库) -1:不是   1:是
        /// should Delete
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int IsUserAdded { get; set; }

        /// <summary>
        /// 分类排序。 1.清单大全，2.清单定额计价模板，3.清单库，4.人材机库，5.定额库，6.组价模板(综合单价计算程序)，7.其他(目前的排序以此为准，可以再扩充。)
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TypeSort { get; set; }

        /// <summary>
        /// 模板种类。'清单','清单定额','定额'
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TemplateKind { get; set; }

        /// <summary>
        /// 数据包排序。 偏上边的优先。这样便于系统从上往下搜索的时候优先取到有效值。
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DataSort { get; set; }
        
        /// <summary>
        /// 清单库文件名，在资料库的Library\Listing\下。
        /// 便于程序处理
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ListingDB { get; set; }

        /// <summary>
        /// 定额库文件名，在资料库的Library\Ration\下。
        /// 便于程序处理
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RationDB { get; set; }

        /// <summary>
        /// 材料库文件名，在资料库的Library\Material\下。
        /// 便于程序处理
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaterialDB { get; set; }

        /// <summary>
        /// 付费模式，=空时：无付费模式，=Day：VIP年度付费模式(数据包每次更新不扣款）,=Day-Ext:VIP年度付费模式(数据包每次更新扣款）
        /// </summary>
        public string PayTaxMode { get; set; }
    }
}
