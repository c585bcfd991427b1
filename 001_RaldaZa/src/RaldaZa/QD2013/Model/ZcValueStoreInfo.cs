using System;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.QD2013.Model
{
	/// <summary>
	/// Store type tagged "ZC". It adds six values to those inherited from XmValueStoreInfo. Setters
	/// notify by the literal property name and only on change.
	/// </summary>
	[Xm_StoreType(FullName = "ZC")]
	[Serializable]
	public class ZcValueStoreInfo : XmValueStoreInfo, ICanSerializer
	{
		public ZcValueStoreInfo()
		{
		}

		public ZcValueStoreInfo(object owner) : base(owner)
		{
		}

		public double SHL
		{
			get
			{
				return this._shl;
			}
			set
			{
				if (this._shl != value)
				{
					this._shl = value;
					this.OnPropertyChanged("SHL");
				}
			}
		}

		public double DZ
		{
			get
			{
				return this._dz;
			}
			set
			{
				if (this._dz != value)
				{
					this._dz = value;
					this.OnPropertyChanged("DZ");
				}
			}
		}

		public double HZ
		{
			get
			{
				return this._hz;
			}
			set
			{
				if (this._hz != value)
				{
					this._hz = value;
					this.OnPropertyChanged("HZ");
				}
			}
		}

		public double BZXS
		{
			get
			{
				return this._bzxs;
			}
			set
			{
				if (this._bzxs != value)
				{
					this._bzxs = value;
					this.OnPropertyChanged("BZXS");
				}
			}
		}

		public string WZFL
		{
			get
			{
				return this._wzfl;
			}
			set
			{
				if (this._wzfl != value)
				{
					this._wzfl = value;
					this.OnPropertyChanged("WZFL");
				}
			}
		}

		public string GYFS
		{
			get
			{
				return this._gyfs;
			}
			set
			{
				if (this._gyfs != value)
				{
					this._gyfs = value;
					this.OnPropertyChanged("GYFS");
				}
			}
		}

		/// <summary>
		/// This store type always opts in to serialization.
		/// </summary>
		public override bool CanSerializer()
		{
			return true;
		}

		/// <summary>
		/// The base assignment runs first. The reflection assignment typed to ZcValueStoreInfo runs
		/// after it.
		/// </summary>
		public override void AssignValue(IBaseStoreInfo info)
		{
			base.AssignValue(info);
			base.AssignStoreInfoReflectValues<ZcValueStoreInfo>(info);
		}

		private double _shl;

		private double _dz;

		private double _hz;

		private double _bzxs;

		private string _wzfl;

		private string _gyfs;

		// Plain values the callers read and write; each keeps the value last set.
		public double FWDF { get; set; }

		/// <summary>
		/// 固定值；大于 0 时 ZpsClItem 的 ZP_ 扩展属性按它取值
		/// </summary>
		public double SQ { get; set; }

		/// <summary>
		/// 定值 of a main-material line: the fixed value SQ raised by the line's consumption
		/// percentage BZXS (SQ 100 with BZXS 5 gives 105).
		/// </summary>
		public double ClacDz(ZpsClItem item)
		{
			return this.SQ * (1 + item.BZXS / 100);
		}
	}
}
