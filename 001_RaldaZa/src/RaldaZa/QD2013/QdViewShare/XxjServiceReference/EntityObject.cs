using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.QdViewShare.XxjServiceReference
{
	[GeneratedCode("System.Xml", "4.7.2612.0"), Serializable, XmlInclude(typeof(DownSoft)), XmlType(Namespace="http://tempuri.org/"), DebuggerStepThrough, DesignerCategory("code")]
	public abstract class EntityObject : StructuralObject
	{
		private EntityKey entityKeyField;
	}
}
