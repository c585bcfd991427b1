using System;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.QD2013.Model
{
	/// <summary>
	/// Price store tagged "JG". ZcValueStoreInfo ("ZC") and ClValueStore ("B") derive from it under
	/// their own tags.
	/// </summary>
	[Xm_StoreType(FullName = "JG")]
	[Serializable]
	public class XmValueStoreInfo : StoreInfoReflect, ICanSerializer
	{
		/// <summary>
		/// 不带任何值的存储，CalcWithOutSpecial 时项目以它代替自身的数量与价格。
		/// </summary>
		public static readonly XmValueStoreInfo EmptyStore = new XmValueStoreInfo();

		public XmValueStoreInfo()
		{
		}

		public XmValueStoreInfo(object owner) : base(owner)
		{
		}

		public override bool CanSerializer()
		{
			return true;
		}

		/// <summary>
		/// The base assignment runs first, then the reflection assignment typed to
		/// XmValueStoreInfo.
		/// </summary>
		public override void AssignValue(IBaseStoreInfo info)
		{
			base.AssignValue(info);
			base.AssignStoreInfoReflectValues<XmValueStoreInfo>(info);
		}

		/// <summary>
		/// Double setters use exact != comparison. NaN never equals itself, so assigning NaN raises
		/// the event every time.
		/// </summary>
		public double SL
		{
			get
			{
				return this._sl;
			}
			set
			{
				if (this._sl != value)
				{
					this._sl = value;
					this.OnPropertyChanged("SL");
				}
			}
		}

		public double DJ
		{
			get
			{
				return this._dj;
			}
			set
			{
				if (this._dj != value)
				{
					this._dj = value;
					this.OnPropertyChanged("DJ");
				}
			}
		}

		public double HJ
		{
			get
			{
				return this._hj;
			}
			set
			{
				if (this._hj != value)
				{
					this._hj = value;
					this.OnPropertyChanged("HJ");
				}
			}
		}

		public string MC
		{
			get
			{
				return this._mc;
			}
			set
			{
				if (this._mc != value)
				{
					this._mc = value;
					this.OnPropertyChanged("MC");
				}
			}
		}

		public string DW
		{
			get
			{
				return this._dw;
			}
			set
			{
				if (this._dw != value)
				{
					this._dw = value;
					this.OnPropertyChanged("DW");
				}
			}
		}

		public double FL
		{
			get
			{
				return this._fl;
			}
			set
			{
				if (this._fl != value)
				{
					this._fl = value;
					this.OnPropertyChanged("FL");
				}
			}
		}

		public double RGF
		{
			get
			{
				return this._rgf;
			}
			set
			{
				if (this._rgf != value)
				{
					this._rgf = value;
					// RGF, CLF, JXF, SBF and ZJ notify under the name returned by the matching
					// GetJb...PropName call, not the literal property name. Listeners must match
					// that returned name.
					this.OnPropertyChanged(this.GetJbrgfPropName());
				}
			}
		}

		public double CLF
		{
			get
			{
				return this._clf;
			}
			set
			{
				if (this._clf != value)
				{
					this._clf = value;
					this.OnPropertyChanged(this.GetJbclfPropName());
				}
			}
		}

		public double JXF
		{
			get
			{
				return this._jxf;
			}
			set
			{
				if (this._jxf != value)
				{
					this._jxf = value;
					this.OnPropertyChanged(this.GetJbjxfPropName());
				}
			}
		}

		public double SBF
		{
			get
			{
				return this._sbf;
			}
			set
			{
				if (this._sbf != value)
				{
					this._sbf = value;
					this.OnPropertyChanged(this.GetJbsbfPropName());
				}
			}
		}

		public double ZJ
		{
			get
			{
				return this._zj;
			}
			set
			{
				if (this._zj != value)
				{
					this._zj = value;
					this.OnPropertyChanged(this.GetJbzjPropName());
				}
			}
		}

		private double _sl;

		private double _dj;

		private double _hj;

		private string _mc;

		private string _dw;

		private double _fl;

		private double _rgf;

		private double _clf;

		private double _jxf;

		private double _sbf;

		private double _zj;

		// Plain values the callers read and write; each keeps the value last set.
		public string Exp { get; set; }
		public bool HasCustomClFy { get; set; }
		public bool HasCustomJxFy { get; set; }
		public bool HasCustomRgFy { get; set; }
		public double Hc { get; set; }
		public double Hl { get; set; }
		public bool IsChecked { get; set; }
		public string Jckh { get; set; }
		public int Jczk { get; set; }

		/// <summary>
		/// 计算费率 (FyItem copies it alone in AssignValueOnlyFL).
		/// </summary>
		public double Jsfl { get; set; }

		private System.Collections.Generic.List<DeItem> _des;

		/// <summary>
		/// The quota items the stored line held; created empty on first read.
		/// </summary>
		public System.Collections.Generic.List<DeItem> Des
		{
			get
			{
				return this._des ?? (this._des = new System.Collections.Generic.List<DeItem>());
			}
			set
			{
				this._des = value;
			}
		}

		/// <summary>
		/// 转换前系数 of the stored line (1 when a line is taken over unchanged).
		/// </summary>
		public double ZhqXs { get; set; }

		/// <summary>
		/// The names RGF, CLF, JXF, SBF and ZJ notify under; a store type may report them under
		/// other names.
		/// </summary>
		protected virtual string GetJbrgfPropName()
		{
			return "RGF";
		}

		protected virtual string GetJbclfPropName()
		{
			return "CLF";
		}

		protected virtual string GetJbjxfPropName()
		{
			return "JXF";
		}

		protected virtual string GetJbsbfPropName()
		{
			return "SBF";
		}

		protected virtual string GetJbzjPropName()
		{
			return "ZJ";
		}

		/// <summary>
		/// Ties the store to its owner: from now on a change of one of its values marks the
		/// owner's document modified. Attaching twice subscribes once.
		/// </summary>
		public void Attach()
		{
			this.PropertyChanged -= this.OnStoreValueChanged;
			this.PropertyChanged += this.OnStoreValueChanged;
		}

		private void OnStoreValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			Element owner = this.Owner as Element;
			if (owner != null && owner.Document != null)
			{
				owner.Document.IsModified = true;
			}
		}

		/// <summary>
		/// A new store of the same type with the same store kind and values (AssignValue); it has
		/// no owner.
		/// </summary>
		public XmValueStoreInfo Clone()
		{
			XmValueStoreInfo clone = (XmValueStoreInfo)Activator.CreateInstance(this.GetType());
			clone.StoreType = this.StoreType;
			clone.AssignValue(this);
			return clone;
		}

		/// <summary>
		/// The store hands itself to the action when it is of the asked kind (or All is asked).
		/// </summary>
		public void ForEachStoreInfo(Action<IBaseStoreInfo> action, StoreElementType type)
		{
			if (type == StoreElementType.All || type == this.StoreType)
			{
				action(this);
			}
		}

		/// <summary>
		/// The store when it holds a quantity, price or total; null for an empty store, so walks
		/// over stores skip it.
		/// </summary>
		public XmValueStoreInfo NeedStoreInfo()
		{
			if (this.SL != 0 || this.DJ != 0 || this.HJ != 0)
			{
				return this;
			}
			return null;
		}

		/// <summary>
		/// True when the total the bill shows for this store (SL × DJ, to 2 places) equals its
		/// stored total HJ.
		/// </summary>
		public bool RendererQDThisValueEqual()
		{
			return Math.Round(this.SL * this.DJ, 2) == Math.Round(this.HJ, 2);
		}

		/// <summary>
		/// 计算时所用的工程直接费与调价后直接费（FyTable.BeforeCalc 交来）
		/// </summary>
		public double CalcZjf { get; set; }
		public double CalcTjgzjf { get; set; }

		public void SetCalcZjflv(double zjf, double tjgzjf)
		{
			this.CalcZjf = zjf;
			this.CalcTjgzjf = tjgzjf;
		}
	}
}
