using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QB.Model
{
	/// <summary>
	/// 电子文件信息类。
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[DataContract(IsReference = false)]
	public class DocumentInfo
	{
		/// <summary>
		/// 文档解析的目标。
		/// </summary>
		[DataMember]
		public string ParseTarget
		{
			get;
			set;
		}

		/// <summary>The project file's id.</summary>
		public string ID { get; set; } = "0";

		/// <summary>The project changed since it was saved.</summary>
		public bool IsModified { get; set; }
	}
}
