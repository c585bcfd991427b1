using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// 实体对象
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2612.0"), Serializable, XmlInclude(typeof(DownSoft)), XmlType(Namespace = "http://tempuri.org/"), DesignerCategory("code"), DebuggerStepThrough]
    public abstract class EntityObject : StructuralObject
    {
        private EntityKey _entityKey;
    }
}
