/*
 * Defines the XML-serializable shape of a flat list of project tree nodes. BigTemplate carries
 * only string attributes and no child collection, so any tree structure has to come from attribute
 * values rather than from element nesting. BigTemplates is the root, with a BeginID attribute and
 * the nodes as repeated BigTemplate elements, whose name comes from the list member.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;


namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    #region 建设项目树形模型定义
    /// <summary>
    /// 树形节点
    /// </summary>
    [Serializable]
    public class BigTemplate
    {
        /// <summary>
        /// As in the rate template model, each property is a bare wrapper over its own private
        /// field.
        /// </summary>
        string ID_xmla;
        /// <summary>
        /// 节点ID
        /// </summary>
        [XmlAttribute]
        public string ID
        {
            get { return ID_xmla; }
            set { ID_xmla = value; }
        }
        string Name_xmla;
        /// <summary>
        /// 节点名称
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return Name_xmla; }
            set { Name_xmla = value; }
        }
        string Alias_xmla;
        /// <summary>
        /// 节点显示名称
        /// </summary>
        [XmlAttribute]
        public string Alias
        {
            get { return Alias_xmla; }
            set { Alias_xmla = value; }
        }
        /// <summary>
        /// Held as a string, so codes such as 01 and 02 keep their leading zero.
        /// </summary>
        string SubTemplate_xmla;
        /// <summary>
        /// 分部类型为01分部分项表，02措施项目表
        /// </summary>
        [XmlAttribute]
        public string SubTemplate
        {
            get { return SubTemplate_xmla; }
            set { SubTemplate_xmla = value; }
        }
        string ResourceId_xmla;
        /// <summary>
        /// 【数据库名称（运算用name必须对应数据库）】分部模版类型对应数据库
        /// </summary>
        [XmlAttribute]
        public string ResourceId
        {
            get { return ResourceId_xmla; }
            set { ResourceId_xmla = value; }
        }
        /// <summary>
        /// Only a single code is stored; nothing here checks it against the listed letters.
        /// </summary>
        string Var_xmla;
        /// <summary>
        /// 分类 A工程概况,B人材机汇总,C分部分项清单,D措施项目清单,E其他项目清单,F步骤,Display
        /// </summary>
        [XmlAttribute]
        public string Var
        {
            get { return Var_xmla; }
            set { Var_xmla = value; }
        }
        string Remark_xmla;
        /// <summary>
        /// 解释
        /// </summary>
        [XmlAttribute]
        public string Remark
        {
            get { return Remark_xmla; }
            set { Remark_xmla = value; }
        }
    }

    /// <summary>
    /// 树形节点集合
    /// </summary>
    [Serializable]
    public class BigTemplates
    {
        /// <summary>
        /// 子模版
        /// </summary>
        [XmlElement]
        public List<BigTemplate> BigTemplate;

        /// <summary>
        /// BeginID is serialized as an attribute of the root element, not as a child element.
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
    }
    #endregion
}
