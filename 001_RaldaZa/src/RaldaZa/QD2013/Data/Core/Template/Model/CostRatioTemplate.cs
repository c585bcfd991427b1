/*
 * Defines the XML-serializable shape of a rate template tree. CostRationTemplate keeps its scalar
 * values as XML attributes and its children in ChildTemplates, which serialize as nested
 * CostRationTemplate elements, so a node can hold children to any depth. CostRationTemplates is
 * the root, with a BeginID attribute and the top-level nodes. Its list member name also yields
 * CostRationTemplate elements, so nodes at every level share one element name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;


namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    #region 费率模版实体类定义
    /// <summary>
    /// 模版节点
    /// </summary>
    [Serializable]
    public class CostRationTemplate
    {
        /// <summary>
        /// Every attribute property here just reads and writes its own private field, with no check
        /// or conversion, so any string or null passes straight through.
        /// </summary>
        string ID_xmla;
        /// <summary>
        /// 费率节点ID
        /// </summary>
        [XmlAttribute]
        public string ID
        {
            get { return ID_xmla; }
            set { ID_xmla = value; }
        }
        string Name_xmla;
        /// <summary>
        /// 费率节点名称
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return Name_xmla; }
            set { Name_xmla = value; }
        }
        string Alias_xmla;
        /// <summary>
        /// 费率节点显示名称
        /// </summary>
        [XmlAttribute]
        public string Alias
        {
            get { return Alias_xmla; }
            set { Alias_xmla = value; }
        }
        string Var_xmla;
        /// <summary>
        /// 用于javascript内部计算(映射表达式运算中的getVar.FeeClass["CalculationBase"]运算模版数据库)
        /// </summary>
        [XmlAttribute]
        public string Var
        {
            get { return Var_xmla; }
            set { Var_xmla = value; }
        }
        /// <summary>
        /// Rate is kept as text, not as a number; nothing in this class parses it.
        /// </summary>
        string Rate_xmla;
        /// <summary>
        /// 费率
        /// </summary>
        [XmlAttribute]
        public string Rate
        {
            get { return Rate_xmla; }
            set { Rate_xmla = value; }
        }
        /// <summary>
        /// The expression stays as raw text; this class neither parses nor checks it.
        /// </summary>
        string Expression_xmla;
        /// <summary>
        /// 计算规则(映射表达式,运算模版数据库,例如："总计=FXZ+FSCSZ+DSLJEF-SBF_Min-GZJR_Max-CLF_Confrim-JSCS_Input","总计"映射逻辑名连接表格式,"CalculationBase":"FirstData|SecondData|ThirdData"三种数据类型)
        /// </summary>
        [XmlAttribute]
        public string Expression
        {
            get { return Expression_xmla; }
            set { Expression_xmla = value; }
        }
        /// <summary>
        /// ParentId is stored apart from the nesting in ChildTemplates, and nothing in this class
        /// keeps the two in agreement.
        /// </summary>
        string ParentId_xmla;
        /// <summary>
        /// 父节点ID
        /// </summary>
        [XmlAttribute]
        public string ParentId
        {
            get { return ParentId_xmla; }
            set { ParentId_xmla = value; }
        }
        string Remark_xmla;
        /// <summary>
        /// 备注
        /// </summary>
        [XmlAttribute]
        public string Remark
        {
            get { return Remark_xmla; }
            set { Remark_xmla = value; }
        }

        /// <summary>
        /// 节点定义
        /// </summary>
        [XmlElement(ElementName = "CostRationTemplate")]
        public List<CostRationTemplate> ChildTemplates;
    }

    /// <summary>
    /// 费率模版集合类
    /// </summary>
    [Serializable]
    public class CostRationTemplates
    {
        /// <summary>
        /// BeginID is a plain string attribute; the class does not tie it to any node's ID.
        /// </summary>
        string BeginID_xmla;
        /// <summary>
        /// 开始ID
        /// </summary>
        [XmlAttribute]
        public string BeginID
        {
            get { return BeginID_xmla; }
            set { BeginID_xmla = value; }
        }

        /// <summary>
        /// 模版节点定义
        /// </summary>
        [XmlElement]
        public List<CostRationTemplate> CostRationTemplate;
    }
    #endregion
}
