namespace RaldaZa.QD2013.QDBusiness.文件调整.Derived_WjtzXm
{
	/// <summary>
	/// Plain holder of settings with no checks: each setter stores exactly what it is given,
	/// including null or empty text. Until set, every string member is null, IgnoreSj is false and
	/// WjTzType holds the enum's zero value.
	/// </summary>
	public class CsXmWjtzXmCfgItem
	{
		/// <summary>
		/// The backing fields are read and written only through the matching properties, so a
		/// property and its field always agree.
		/// </summary>
		private string _BH;

		private string _MC;

		private string _FL;

		private string _JSS;

		private string _BL;

		private string _ZY;

		private string _XMLB;

		private string _WQZS;

		private string _BZHGL;

		private string _JZMJ;

		private string _JSJS;

		private string _FBGL;

		private string _LJJZ;

		private bool _IgnoreSj;

		private WjTzType _WjTzType;

		private string _Area;

		public string BH
		{
			get
			{
				return _BH;
			}
			set
			{
				_BH = value;
			}
		}

		public string MC
		{
			get
			{
				return _MC;
			}
			set
			{
				_MC = value;
			}
		}

		public string FL
		{
			get
			{
				return _FL;
			}
			set
			{
				_FL = value;
			}
		}

		public string JSS
		{
			get
			{
				return _JSS;
			}
			set
			{
				_JSS = value;
			}
		}

		public string BL
		{
			get
			{
				return _BL;
			}
			set
			{
				_BL = value;
			}
		}

		public string ZY
		{
			get
			{
				return _ZY;
			}
			set
			{
				_ZY = value;
			}
		}

		public string XMLB
		{
			get
			{
				return _XMLB;
			}
			set
			{
				_XMLB = value;
			}
		}

		public string WQZS
		{
			get
			{
				return _WQZS;
			}
			set
			{
				_WQZS = value;
			}
		}

		public string BZHGL
		{
			get
			{
				return _BZHGL;
			}
			set
			{
				_BZHGL = value;
			}
		}

		public string JZMJ
		{
			get
			{
				return _JZMJ;
			}
			set
			{
				_JZMJ = value;
			}
		}

		public string JSJS
		{
			get
			{
				return _JSJS;
			}
			set
			{
				_JSJS = value;
			}
		}

		public string FBGL
		{
			get
			{
				return _FBGL;
			}
			set
			{
				_FBGL = value;
			}
		}

		public string LJJZ
		{
			get
			{
				return _LJJZ;
			}
			set
			{
				_LJJZ = value;
			}
		}

		public bool IgnoreSj
		{
			get
			{
				return _IgnoreSj;
			}
			set
			{
				_IgnoreSj = value;
			}
		}

		public WjTzType WjTzType
		{
			get
			{
				return _WjTzType;
			}
			set
			{
				_WjTzType = value;
			}
		}

		public string Area
		{
			get
			{
				return _Area;
			}
			set
			{
				_Area = value;
			}
		}

		/// <summary>
		/// 专业 (ZY)
		/// </summary>
		public string 专业
		{
			get { return ZY; }
		}

		/// <summary>
		/// 项目类别 (XMLB)
		/// </summary>
		public string 项目类别
		{
			get { return XMLB; }
		}

		/// <summary>
		/// The rule lists the works on an empty catalog: it names no code (BH) and no name (MC).
		/// </summary>
		public bool IsEmptyCatalog
		{
			get { return string.IsNullOrEmpty(BH) && string.IsNullOrEmpty(MC); }
		}

		/// <summary>
		/// 单位工程级别: how a matched work is listed ("1" moved out to the unit and listed, "2" moved out,
		/// deducted and listed, "5" listed on its own): the rule's FL (分类; its rate is BL).
		/// </summary>
		public string DwcLevel
		{
			get { return FL; }
		}

		/// <summary>
		/// The rule's ratio BL as a number; 0 when it is none.
		/// </summary>
		public double BlValue
		{
			get
			{
				double value;
				return double.TryParse(BL, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0.0;
			}
		}

		/// <summary>
		/// The rule applies to a catalog of the code: the rule names no code, or the catalog's code starts with it.
		/// </summary>
		public bool MatchFilter(string code, double jshj)
		{
			return string.IsNullOrEmpty(BH) || (code != null && code.StartsWith(BH, System.StringComparison.Ordinal));
		}

		/// <summary>
		/// The rules of a measure-item adjustment file (read as CsXmTzAssistHelper reads one).
		/// </summary>
		public static System.Collections.Generic.List<CsXmWjtzXmCfgItem> GetItemsFrom(string fileName)
		{
			return new CsXmTzAssistHelper(fileName).Configs;
		}
	}
}
