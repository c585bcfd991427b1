using RaldaZa.QD2013.Data.Common.Utils;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    /// <summary>
    /// 一个模板，定义了模板的属性
    /// 1：一个大模板
    /// 2：多个费用条件模板
    /// 3：多个工料机模板
    /// 4：多个详细模板
    /// 5：工程概况模板
    /// 6：模板文件信息
    /// </summary>
    [Serializable]
    public class Template
    {
        /// <summary>
        /// 数据库信息
        /// </summary>
        [XmlElement]
        public DBInfo DBInfo { get; set; }

        /// <summary>
        /// 大模板,后续考虑可扩展至多个
        /// </summary>
        [XmlElement]
        public List<BigTemplates> BigTemplates { get; set; } 

        /// <summary>
        /// 工程概况,后续考虑可扩展至多个
        /// </summary>
        [XmlElement]
        public List<ProjectSummarys> ProjectSummarys { get; set; }

        /// <summary>
        /// 文件信息
        /// </summary>
        [XmlElement]
        public List<ProjectFiles> ProjectFiles { get; set; }

        /// <summary>
        /// 目录信息模板
        /// </summary>
        [XmlElement]
        public List<DirTemplates > DirTemplates { get; set; }

        /// <summary>
        /// 人材及工程计价模板
        /// </summary>
        [XmlElement]
        public List<CostRationTemplates > CostRationTemplates { get; set; }

        /// <summary>
        /// 费用计算程序条件模板
        /// </summary>
        [XmlElement]
        public List<CostTemplates > CostTemplates { get; set; }
    }
}
