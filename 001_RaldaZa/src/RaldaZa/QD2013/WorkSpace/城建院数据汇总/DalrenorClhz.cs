/*
 * Holds one serializable summary row that AssignClData fills from a ClHzItem: CLBH, MC, GG, DW,
 * DJ, LB and ISZYCL come from its Mcost, and SL comes from the item itself.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using System;
using System.Runtime.Serialization;
namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
	[DataContract]
	[Serializable]
	public class DalrenorClhz
	{
		[DataMember]
		public string CLBH
		{
			get;
			set;
		}

		[DataMember]
		public string MC
		{
			get;
			set;
		}

		[DataMember]
		public string GG
		{
			get;
			set;
		}

		[DataMember]
		public string DW
		{
			get;
			set;
		}

		[DataMember]
		public double SL
		{
			get;
			set;
		}

		[DataMember]
		public double DJ
		{
			get;
			set;
		}

		[DataMember]
		public string LB
		{
			get;
			set;
		}

		[DataMember]
		public double HJ
		{
			get;
			set;
		}

		[DataMember]
		public bool ISZYCL
		{
			get;
			set;
		}

		public void AssignClData(ClHzItem clItem)
		{
			this.CLBH = clItem.Mcost.CLBH;
			this.MC = clItem.Mcost.MC;
			this.GG = clItem.Mcost.GG;
			this.DW = clItem.Mcost.DW;
			this.DJ = clItem.Mcost.DJ;
			this.LB = clItem.Mcost.LB;
			this.SL = clItem.SL;
			// HJ is worked out here rather than copied, so SL 3 and DJ 2.5 give HJ 7.5. Setting SL
			// or DJ later does not update it.
			this.HJ = this.SL * this.DJ;
			this.ISZYCL = clItem.Mcost.ISZYCL;
		}
	}
}
