using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.WSUserYunService
{
	[GeneratedCode("System.Xml", "4.6.1055.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://tempuri.org/")]
	[Serializable]
	public class YunSoapHeader : INotifyPropertyChanged
	{
		private string _key;

		private string _token;

		private XmlAttribute[] _anyField;

		[XmlAnyAttribute]
		public XmlAttribute[] AnyAttr
		{
			[DebuggerNonUserCode]
			[GeneratedCode("System.Xml", "4.6.1055.0")]
			get;
			[DebuggerNonUserCode]
			[GeneratedCode("System.Xml", "4.6.1055.0")]
			set;
		}

		[method: DebuggerNonUserCode]
		[GeneratedCode("System.Xml", "4.6.1055.0")]
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
