using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QB.Model
{
	/// <summary>
	/// 招投标文件
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[DataContract(IsReference = false)]
	public class Bidding : EntityBase
	{
		#region Fields

		/// <summary>
		/// Both documents are serialized through these fields. The contract member names are the
		/// field names, not ZBDocument and TBDocument.
		/// </summary>
		[DataMember()]
		private Document _zbDocument;
		[DataMember()]
		private Document _tbDocument;

		#endregion

		#region Properties

		[DataMember()]
		public long BidderId
		{
			get;
			set;
		}

		[DataMember()]
		public string BidderName
		{
			get;
			set;
		}

		[DataMember()]
		public Bidder Bidder
		{
			get;
			set;
		}

		/// <summary>
		/// 招标文件
		/// </summary>
		public Document ZBDocument
		{
			get { return _zbDocument; }
			set { _zbDocument = value; }
		}

		/// <summary>
		/// 投标文件
		/// </summary>
		public Document TBDocument
		{
			get { return _tbDocument; }
			set { _tbDocument = value; }
		}

		#endregion

		/// <summary>
		/// 低价选项 of the bidding, and 评标基准价 (Rate): the price the low-price limit is taken of.
		/// </summary>
		public BiddingOption Option { get; set; } = new BiddingOption();

		public decimal Rate { get; set; }

		/// <summary>
		/// The files of the bidding (the bid and its sheet files), each named by DocumentName.
		/// </summary>
		public List<Document> Documents { get; } = new List<Document>();

		public bool IsValid()
		{
			return true;
		}

		#region Constructors - 构造函数

		public Bidding()
		{

		}

		#endregion
	}
}
