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
	}
}
