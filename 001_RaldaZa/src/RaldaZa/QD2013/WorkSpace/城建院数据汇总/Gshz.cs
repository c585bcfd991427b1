/*
 * A plain serializable data holder with no behaviour. Every value, including totals such as HJ,
 * QTFHJ, TotalCost and DifCost, is exactly what callers assign and is never computed or checked
 * here.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Runtime.Serialization;
namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
	/// <summary>
	/// DataContractSerializer writes only members marked [DataMember], so any new property without
	/// that attribute is left out of that format.
	/// </summary>
	[DataContract]
	[Serializable]
	public class Gshz
	{
		[DataMember]
		public double ZBSL
		{
			get;
			set;
		}

		/// <summary>
		/// Stored separately from ZBSL, and nothing here keeps this string consistent with that
		/// number.
		/// </summary>
		[DataMember]
		public string ZBSLJSS
		{
			get;
			set;
		}

		[DataMember]
		public string ZJSS
		{
			get;
			set;
		}

		[DataMember]
		public string BH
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
		public string MC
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
		public string BZ
		{
			get;
			set;
		}

		[DataMember]
		public double ZZTZBL
		{
			get;
			set;
		}

		[DataMember]
		public double DWJZ
		{
			get;
			set;
		}

		[DataMember]
		public double JZGCF
		{
			get;
			set;
		}

		/// <summary>
		/// Like the other JSS strings, this is not tied to its double property in code.
		/// </summary>
		[DataMember]
		public string JZGCFJSS
		{
			get;
			set;
		}

		[DataMember]
		public double AZGCF
		{
			get;
			set;
		}

		[DataMember]
		public string AZGCFJSS
		{
			get;
			set;
		}

		[DataMember]
		public double SBYQF
		{
			get;
			set;
		}

		[DataMember]
		public string SBYQFJSS
		{
			get;
			set;
		}

		[DataMember]
		public double GQJSCJJGZF
		{
			get;
			set;
		}

		[DataMember]
		public string GQJSCJJGZFJSS
		{
			get;
			set;
		}

		[DataMember]
		public double QTFHJ
		{
			get;
			set;
		}

		[DataMember]
		public double TotalCost
		{
			get;
			set;
		}

		[DataMember]
		public double DifCost
		{
			get;
			set;
		}
	}
}
