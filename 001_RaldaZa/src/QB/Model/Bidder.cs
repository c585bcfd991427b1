using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace QB.Model
{
	/// <summary>
	/// 投标人基本信息
	/// </summary>
	[Serializable]
	[DataContract(IsReference = false)]
	[ComVisible(false)]
	public partial class Bidder : EntityBase
	{
		[DataMember()]
		private ObservableCollection<Bidding> _biddings;
		[DataMember()]
		private bool _isvalid;
		[DataMember()]
		private bool _isenabled;
		[DataMember()]
		private decimal _initialPrice;
		[DataMember()]
		private string _quotationReview;
		[DataMember()]
		private decimal _creditBj;
		[DataMember()]
		private string _creditXs;
		[DataMember()]
		private string _name;
		[DataMember()]
		private string _dzver;

		/// <summary>
		/// Bidder starts with an empty list so that AddBidding works on a new instance.
		/// </summary>
		public Bidder()
		{
			_biddings = new ObservableCollection<Bidding>();
		}

		/// <summary>
		/// 投标人别名，
		/// 包含投标人的 编号 和 简称；
		/// 如果投标人简称为空，那么包含编号和名称。
		/// </summary>
		[DataMember()]
		public string Alias
		{
			get;
			set;
		}

		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
}

		/// <summary>
		/// 电子标版本
		/// </summary>
		public string DzVer
		{
			get { return _dzver; }
			set { _dzver = value; }
}

		/// <summary>
		/// 初始价
		/// </summary>
		public decimal InitialPrice
		{
			get { return _initialPrice; }
			set { _initialPrice = value; }
}

		/// <summary>
		/// 是否不废标，废标项目标灰。
		/// </summary>
		public bool IsValid
		{
			get { return _isvalid; }
			set { _isvalid = value; }
}

		/// <summary>
		/// 是否参与评标
		/// </summary>
		public bool IsEnabled
		{
			get { return _isenabled; }
			set { _isenabled = value; }
}
	
		/// <summary>
		/// This property and the ones below lack DataMember, so the data contract does not carry
		/// them.
		/// </summary>
		public bool IsEvaluationValid
		{
			get;
			set;
		}	

		public List<HzTable> HzTables
		{
			get;
			set;
		}

		/// <summary>
		/// 报价清单中项目精细审核信息
		/// </summary>
		public string QuotationReview
		{
			get { return _quotationReview; }
			set { _quotationReview = value; }
}

		/// <summary>
		/// 工程类型的信用信息
		/// </summary>
		public string CreditXs
		{
			get { return _creditXs; }
			set { _creditXs = value; }
}

		/// <summary>
		/// 工程类型的信用部分扣分
		/// </summary>
		public decimal CreditBj
		{
			get { return _creditBj; }
			set { _creditBj = value; }
}

		public ObservableCollection<Bidding> Biddings
		{
			get { return _biddings; }
			// Replacing the collection does not set or clear Bidder on the biddings it holds.
			set { _biddings = value; }
}

		public void AddBidding( Bidding bidding )
		{
			if ( bidding == null )
				throw new ArgumentNullException( "bidding" );

			// The Contains check means adding the same bidding twice leaves one entry. The
			// back-reference is set only when the bidding is actually added.
			if ( ! Biddings.Contains( bidding ) )
			{
				Biddings.Add( bidding );
				bidding.Bidder = this;
			}
		}

		public void RemoveBidding( Bidding bidding )
		{
			if ( bidding == null )
				throw new ArgumentNullException( "bidding" );

			if ( Biddings.Contains( bidding ) )
			{
				// The back-reference is cleared before Remove. Observers notified by the
				// collection already see the bidding detached.
				bidding.Bidder = null;
				Biddings.Remove( bidding );
			}
		}

        /// <summary>
        /// 按形象进度付款
        /// </summary>
        public bool ADWQF
        {
            get;
            set;
        }

        public bool NoChangeColorCount_NonCompeteFee
        {
            get;
            set;
        }
        public bool NoChangeColorCount_NonCompeteFeeqtzjcsf
        {
            get;
            set;
        }
        public bool NoChangeColorCount_NonCompeteFeefccsf
        {
            get;
            set;
        }
        public bool NoChangeColorCount_NonCompeteFeegrsmz
        {
            get;
            set;
        }
        public bool NoChangeColorCount_ShowCszljmcItem
        {
            get;
            set;
        }
	
        /// <summary>
        /// The bidder's own file (its bid), read beside it.
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// 报价: the bidder's priced items against the tender's, as the last 清单审查 found them.
        /// </summary>
        public QB.Core.DataModels.BidderPrices Prices { get; set; } = new QB.Core.DataModels.BidderPrices();

        /// <summary>
        /// 凭证: what names the bidder in a comparison, its code (Alias), or its name when it has none.
        /// </summary>
        public string Credential { get { return string.IsNullOrEmpty(Alias) ? Name : Alias; } }

        /// <summary>
        /// The bid passed the opening check: the bidder is valid and enabled.
        /// </summary>
        public bool BiddingCheck
        {
            get { return IsValid && IsEnabled; }
        }
		/// <summary>
		/// 检查类型: what the bidder's file is checked as (CheckType: 标后, 标前).
		/// </summary>
		public byte CheckType { get; set; } = (byte)QB.Model.CheckType.BH;

		/// <summary>
		/// The bidder takes part in the reports.
		/// </summary>
		public bool Available { get; set; } = true;

		/// <summary>
		/// 投标人状态: empty while the bidder takes part.
		/// </summary>
		public string TobidderState { get; set; }
	}
}
