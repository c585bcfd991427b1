using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// 结构 物体
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2612.0"), XmlInclude(typeof(DownSoft)), XmlInclude(typeof(EntityObject)), XmlType(Namespace = "http://tempuri.org/"), DesignerCategory("code"), Serializable, DebuggerStepThrough]
    public abstract class StructuralObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
