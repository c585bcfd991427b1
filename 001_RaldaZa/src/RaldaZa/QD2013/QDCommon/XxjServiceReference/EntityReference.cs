using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// 实体引用
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2612.0"), Serializable, XmlInclude(typeof(EntityReferenceOfClass)), XmlType(Namespace = "http://tempuri.org/"), DesignerCategory("code"), DebuggerStepThrough]
    public abstract class EntityReference : RelatedEnd
    {
        private EntityKey _entityKey;
    }
}
