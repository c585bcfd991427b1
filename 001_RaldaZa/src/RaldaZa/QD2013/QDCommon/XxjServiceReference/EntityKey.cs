using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// 实体键（服务端实体的集合名和键值）
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2612.0"), Serializable, XmlType(Namespace = "http://tempuri.org/"), DesignerCategory("code"), DebuggerStepThrough]
    public class EntityKey
    {
        public string EntitySetName { get; set; }

        public string EntityContainerName { get; set; }

        [XmlArrayItem(IsNullable = false)]
        public EntityKeyMember[] EntityKeyValues { get; set; }
    }

    /// <summary>
    /// 实体键的一个成员
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2612.0"), Serializable, XmlType(Namespace = "http://tempuri.org/"), DesignerCategory("code"), DebuggerStepThrough]
    public class EntityKeyMember
    {
        public string Key { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// 对某类实体的引用
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2612.0"), Serializable, XmlType(Namespace = "http://tempuri.org/"), DesignerCategory("code"), DebuggerStepThrough]
    public class EntityReferenceOfClass : EntityReference
    {
    }

    /// <summary>
    /// 软件下载记录（服务的 Create 方法提交的实体）
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2612.0"), Serializable, XmlType(Namespace = "http://tempuri.org/"), DesignerCategory("code"), DebuggerStepThrough]
    public class DownSoft : EntityObject
    {
    }
}
