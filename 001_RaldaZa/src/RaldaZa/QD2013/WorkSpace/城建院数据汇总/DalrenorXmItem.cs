/*
 * Holds one serializable row that is filled either from an XmItem through AssignXmData or from a
 * GcCatalog through AssignMlData.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Linq;
using System.Runtime.Serialization;
namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
	[DataContract]
	[Serializable]
	public class DalrenorXmItem
	{
		[DataMember]
		public Guid Id
		{
			get;
			set;
		}

		[DataMember]
		public Guid? PId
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
		public string MC
		{
			get;
			set;
		}

		[DataMember]
		public string TZMS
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
		public double GCL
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
		public double HJ
		{
			get;
			set;
		}

		[DataMember]
		public string LX
		{
			get;
			set;
		}

		[DataMember]
		public bool NotHaveXm
		{
			get;
			set;
		}

		public void AssignXmData(XmItem xmItem, bool IsCsXm)
		{
			// Id turns the source Index into text and parses it as a Guid. new Guid throws if that
			// text is not in a Guid format.
			this.Id = new Guid(xmItem.Index.ToString());
			this.PId = null;
			this.BH = xmItem.xmbh;
			this.MC = xmItem.Xmmc;
			this.TZMS = xmItem.TZMS;
			this.DW = xmItem.DW;
			this.GCL = xmItem.Gcl;
			this.DJ = xmItem.DJ;
			// HJ is computed from the source values rather than copied, so Gcl 10 and DJ 4 give
			// 40.
			this.HJ = xmItem.Gcl * xmItem.DJ;
			this.LX = xmItem.REMARK;
			bool notHaveXm = false;
			// When IsCsXm is true, NotHaveXm stays false and no lookup is made. Otherwise it is
			// true only when FxgcBll returns no Fxgc whose XMIndex matches this item's Index.
			if (!IsCsXm)
			{
				FxgcBll fxgcBll = new FxgcBll();
				notHaveXm = !fxgcBll.GetList((Fxgc p) => p.XMIndex == xmItem.Index).Any();
			}
			this.NotHaveXm = notHaveXm;
		}

		/// <summary>
		/// Sets only Id, BH and MC. PId, GCL, DJ, HJ, LX and NotHaveXm keep whatever values they
		/// already had.
		/// </summary>
		public void AssignMlData(GcCatalog catalog)
		{
			this.Id = new Guid(catalog.GCCatalogId.ToString());
			this.BH = catalog.FBFXBH;
			this.MC = catalog.Name;
		}
	}
}
