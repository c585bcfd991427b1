/*
 * A serializable summary item that adds state flags, text fields, marks and unit prices to ClItem.
 * Each property raises a change notification. AssignStateProps copies this state from another
 * item, with the marks and a zero FXCBFD treated as exceptions. Dwgc climbs the parent chain to
 * the enclosing unit project, and SetExtendInfo, SynToExtendInfo and Assign are empty virtual
 * hooks at this level.
 */
using System;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Model.API;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.QD2013.Model
{
	[Serializable]
	public class ClHzBaseItem : ClItem
	{
		public ClHzBaseItem()
		{
		}

		public ClHzBaseItem(object owner) : base(owner)
		{
		}

		public bool XZ
		{
			get
			{
				return this._xz;
			}
			set
			{
				// Only a real change is stored and announced, so writing the same value twice
				// raises no event. Every setter below follows this pattern. Strings compare by
				// content, and for nullable values null counts as different from any number, so
				// going from null to 0.0 raises a change.
				if (value != this._xz)
				{
					this._xz = value;
					// Both arguments name XZ through lambdas rather than string literals, and
					// every other setter passes its own property the same way.
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<bool>(() => this.XZ), QReflector.GetProperyByMember((ClHzBaseItem t) => t.XZ));
				}
			}
		}

		public bool Print
		{
			get
			{
				return this._print;
			}
			set
			{
				if (value != this._print)
				{
					this._print = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<bool>(() => this.Print), QReflector.GetProperyByMember((ClHzBaseItem t) => t.Print));
				}
			}
		}

		public bool IsZycl
		{
			get
			{
				return this._isZycl;
			}
			set
			{
				if (value != this._isZycl)
				{
					this._isZycl = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<bool>(() => this.IsZycl), QReflector.GetProperyByMember((ClHzBaseItem t) => t.IsZycl));
				}
			}
		}

		public bool IsFxtc
		{
			get
			{
				return this._isFxtc;
			}
			set
			{
				if (value != this._isFxtc)
				{
					this._isFxtc = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<bool>(() => this.IsFxtc), QReflector.GetProperyByMember((ClHzBaseItem t) => t.IsFxtc));
				}
			}
		}

		public bool IsLockDj
		{
			get
			{
				return this._isLockDj;
			}
			set
			{
				if (value != this._isLockDj)
				{
					this._isLockDj = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<bool>(() => this.IsLockDj), QReflector.GetProperyByMember((ClHzBaseItem t) => t.IsLockDj));
				}
			}
		}

		/// <summary>
		/// Nullable, so null, false and true are three distinct states here, unlike IsLockDj.
		/// </summary>
		public bool? OriIsLockDj
		{
			get
			{
				return this._oriIsLockDj;
			}
			set
			{
				if (value != this._oriIsLockDj)
				{
					this._oriIsLockDj = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<bool?>(() => this.OriIsLockDj), QReflector.GetProperyByMember((ClHzBaseItem t) => t.OriIsLockDj));
				}
			}
		}

		public string Zldj
		{
			get
			{
				return this._zldj;
			}
			set
			{
				if (value != this._zldj)
				{
					this._zldj = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<string>(() => this.Zldj), QReflector.GetProperyByMember((ClHzBaseItem t) => t.Zldj));
				}
			}
		}

		public string Gysj
		{
			get
			{
				return this._gysj;
			}
			set
			{
				if (value != this._gysj)
				{
					this._gysj = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<string>(() => this.Gysj), QReflector.GetProperyByMember((ClHzBaseItem t) => t.Gysj));
				}
			}
		}

		public string Sddd
		{
			get
			{
				return this._sddd;
			}
			set
			{
				if (value != this._sddd)
				{
					this._sddd = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<string>(() => this.Sddd), QReflector.GetProperyByMember((ClHzBaseItem t) => t.Sddd));
				}
			}
		}

		public int MarkColor
		{
			get
			{
				return this._markColor;
			}
			set
			{
				if (value != this._markColor)
				{
					this._markColor = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<int>(() => this.MarkColor), QReflector.GetProperyByMember((ClHzBaseItem t) => t.MarkColor));
				}
			}
		}

		public string MarkSymbol
		{
			get
			{
				return this._markSymbol;
			}
			set
			{
				if (value != this._markSymbol)
				{
					this._markSymbol = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<string>(() => this.MarkSymbol), QReflector.GetProperyByMember((ClHzBaseItem t) => t.MarkSymbol));
				}
			}
		}

		/// <summary>
		/// JZDJ is backed by _jzdjValue, while SHJZDJ further down is backed by _jzdj, so keep this
		/// pairing in mind when renaming or editing the fields.
		/// </summary>
		public double? JZDJ
		{
			get
			{
				return this._jzdjValue;
			}
			set
			{
				if (value != this._jzdjValue)
				{
					this._jzdjValue = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<double?>(() => this.JZDJ), QReflector.GetProperyByMember((ClHzBaseItem t) => t.JZDJ));
				}
			}
		}

		public double? SQJZDJ
		{
			get
			{
				return this._sqjzdj;
			}
			set
			{
				if (value != this._sqjzdj)
				{
					this._sqjzdj = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<double?>(() => this.SQJZDJ), QReflector.GetProperyByMember((ClHzBaseItem t) => t.SQJZDJ));
				}
			}
		}

		public double? SHJZDJ
		{
			get
			{
				return this._jzdj;
			}
			set
			{
				if (value != this._jzdj)
				{
					this._jzdj = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<double?>(() => this.SHJZDJ), QReflector.GetProperyByMember((ClHzBaseItem t) => t.SHJZDJ));
				}
			}
		}

		/// <summary>
		/// Not nullable, and AssignStateProps treats 0.0 as "no value" and does not copy it.
		/// </summary>
		public double FXCBFD
		{
			get
			{
				return this._fxcbfd;
			}
			set
			{
				if (value != this._fxcbfd)
				{
					this._fxcbfd = value;
					base.OnPropertyChanged(QReflector.GetPropertyNameFast<double>(() => this.FXCBFD), QReflector.GetProperyByMember((ClHzBaseItem t) => t.FXCBFD));
				}
			}
		}

		/// <summary>
		/// Empty virtual method at this level, like SynToExtendInfo and Assign, so calling any of
		/// them on a plain ClHzBaseItem changes nothing.
		/// </summary>
		public virtual void SetExtendInfo(ClHzBaseItem extendInfo)
		{
		}

		public virtual void SynToExtendInfo()
		{
		}

		/// <summary>
		/// Copies item's lock, flag and text state through the setters, so each value that differs
		/// raises its own notification. JZDJ, SQJZDJ and SHJZDJ are not copied here, and a null
		/// item fails on the first read.
		/// </summary>
		public virtual void AssignStateProps(ClHzBaseItem item, bool ischange)
		{
			this.OriIsLockDj = item.OriIsLockDj;
			bool flag = item.IsFxtc;
			this.IsFxtc = flag;
			flag = item.IsZycl;
			this.IsZycl = flag;
			flag = item.XZ;
			this.XZ = flag;
			flag = item.Print;
			this.Print = flag;
			flag = item.IsLockDj;
			this.IsLockDj = flag;
			this.Zldj = item.Zldj;
			this.Gysj = item.Gysj;
			this.Sddd = item.Sddd;
			// Marks follow only when ischange is true; otherwise this item keeps its own colour
			// and symbol.
			flag = ischange;
			if (flag)
			{
				this.MarkColor = item.MarkColor;
				this.MarkSymbol = item.MarkSymbol;
			}
			// A zero on the source never overwrites. With item.FXCBFD 0 and this.FXCBFD 2.5 the
			// result stays 2.5, while a source value of 1.2 replaces it.
			flag = item.FXCBFD == 0.0;
			if (!flag)
			{
				this.FXCBFD = item.FXCBFD;
			}
		}

		public virtual void Assign(ClHzBaseItem item)
		{
		}

		private double? _jzdj;

		private bool _xz;

		private bool _print;

		private bool _isZycl;

		private bool _isFxtc;

		private bool _isLockDj;

		private bool? _oriIsLockDj;

		private string _zldj;

		private string _gysj;

		private string _sddd;

		private int _markColor;

		private string _markSymbol;

		private double? _jzdjValue;

		private double? _sqjzdj;

		private double _fxcbfd;

		/// <summary>
		/// 汇总项所代表的材料：汇总项本身
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public ClItem ClItem
		{
			get { return this; }
		}

		// Plain values the callers read and write; each keeps the value last set.
		/// <summary> 价格编码 </summary>
		public string JGBM { get; set; }
		/// <summary> 计算标题 </summary>
		public string JSBT { get; set; }
		/// <summary> 控制内容（分析页面扩展的名称或规格） </summary>
		public string CtrlContent { get; set; }

		/// <summary> 交换 XML 中材料行的用量属性名 </summary>
		public const string kdl = nameof(kdl);

		/// <summary>
		/// 汇总项作为元素：汇总项本身（计算中的临时值在它上面）
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Element Element
		{
			get { return this; }
		}

		/// <summary>
		/// 汇总项所在的单位工程；不在单位工程下时为 null
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Dwgc Dwgc
		{
			get
			{
				// The search starts at the parent, so an item is never returned as its own Dwgc.
				// The loop stops at the first Dwgc ancestor or returns null after passing the top
				// of the chain.
				var element = this.Parent;
				while (element != null && !(element is Dwgc))
					element = element.Parent;
				return element as Dwgc;
			}
		}
	}
}
