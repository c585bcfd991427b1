/*
 * Holds one data-contract row of a cost summary's sub-items: amount, summed calculation part, item
 * name and sequence number.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QB.Model
{
	/// <summary>
	/// 费用汇总的子项表
	/// </summary>
	[Serializable]
	[DataContract(IsReference =false)]
	[ComVisible(false)]
	public class FyItemTable : EntityBase
	{
		[DataMember]
		public decimal JE//费用金额
		{
			get;
			set;
		}

		[DataMember]
		public string JSBF//计算部分汇总，比如取费文件里的 安拆及进退场费 ，细目= 按规定需计取的检修、安拆、拆除费用需单独编制预算表确定
		{
			get;
			set;
		}
		[DataMember]
		public string XMMC//细目
		{
			get;
			set;
		}
		[DataMember]
		public string XH//阿拉伯数字
		{
			get;
			set;
		}

		/// <summary>
		/// Leaves JE at zero and the three string properties at null until they are set.
		/// </summary>
		public FyItemTable()
		{
		}
	}
}
