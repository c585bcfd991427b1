using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    public class ZbGsxItem
    {
        private string _bh;
        public string Bh
        {
            get
            {
                return this._bh;
            }
            set
            {
                this._bh = value;
            }
        }

        private long _ident;
        public long Ident
        {
            get
            {
                return this._ident;
            }
            set
            {
                this._ident = value;
            }
        }

        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        private string _gsx;
        public string Gsx
        {
            get
            {
                return this._gsx;
            }
            set
            {
                this._gsx = value;
            }
        }

        private string _gsmc;
        public string Gsmc
        {
            get
            {
                return this._gsmc;
            }
            set
            {
                this._gsmc = value;
            }
        }

        private string _ljsd;
        public string Ljsd
        {
            get
            {
                return this._ljsd;
            }
            set
            {
                this._ljsd = value;
            }
        }

        private string _gztz;
        public string Gztz
        {
            get
            {
                return this._gztz;
            }
            set
            {
                this._gztz = value;
            }
        }

        private double _xszh;
        public double Xszh
        {
            get
            {
                return this._xszh;
            }
            set
            {
                this._xszh = value;
            }
        }

        private string _dw;
        public string Dw
        {
            get
            {
                return this._dw;
            }
            set
            {
                this._dw = value;
            }
        }

        private string _gcl;
        public string Gcl
        {
            get
            {
                return this._gcl;
            }
            set
            {
                this._gcl = value;
            }
        }

        private string _dj;
        public string Dj
        {
            get
            {
                return this._dj;
            }
            set
            {
                this._dj = value;
            }
        }

        private string _hj;
        public string Hj
        {
            get
            {
                return this._hj;
            }
            set
            {
                this._hj = value;
            }
        }

        private bool _isCustomAnalze;
        public bool IsCustomAnalze
        {
            get
            {
                return this._isCustomAnalze;
            }
            set
            {
                this._isCustomAnalze = value;
            }
        }

        private bool _isAutoAnalze;
        public bool IsAutoAnalze
        {
            get
            {
                return this._isAutoAnalze;
            }
            set
            {
                this._isAutoAnalze = value;
            }
        }

        private string _path;
        /// <summary>
        /// 对应节点全路径
        /// </summary>
        public string Path
        {
            get
            {
                return this._path;
            }
            set
            {
                this._path = value;
            }
        }

        private ElementType _type;
        public ElementType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        private string _gsxPath;
        /// <summary>
        /// 暂估项对应的全局子目关联路径。
        /// </summary>
        public string GsxPath
        {
            get
            {
                return this._gsxPath;
            }
            set
            {
                this._gsxPath = value;
            }
        }

        private int _idxInList;
        public int IdxInList
        {
            get
            {
                return this._idxInList;
            }
            set
            {
                this._idxInList = value;
            }
        }

        private string _clGg;
        public string ClGg
        {
            get
            {
                return this._clGg;
            }
            set
            {
                this._clGg = value;
            }
        }

        private string _displayBh;
        /// <summary>
        /// 用于显示编号列下的距离
        /// </summary>
        public string DisplayBh
        {
            get
            {
                return this._displayBh;
            }
            set
            {
                this._displayBh = value;
            }
        }

        private string _tzxsExp;
        public string TzxsExp
        {
            get
            {
                return this._tzxsExp;
            }
            set
            {
                this._tzxsExp = value;
            }
        }

        private string _jskj;
        public string Jskj
        {
            get
            {
                return this._jskj;
            }
            set
            {
                this._jskj = value;
            }
        }

        private string _jskjz;
        public string Jskjz
        {
            get
            {
                return this._jskjz;
            }
            set
            {
                this._jskjz = value;
            }
        }

        private double _zzj;
        public double Zzj
        {
            get
            {
                return this._zzj;
            }
            set
            {
                this._zzj = value;
            }
        }

        private double _zjZb;
        public double ZjZb
        {
            get
            {
                return this._zjZb;
            }
            set
            {
                this._zjZb = value;
            }
        }

        private double _lzb;
        public double Lzb
        {
            get
            {
                return this._lzb;
            }
            set
            {
                this._lzb = value;
            }
        }

        /// <summary>The index (指标) the entry belongs to; a saved scheme's entries are found by it.</summary>
        public string ZbId { get; set; }

        /// <summary>The bill item the entry is for.</summary>
        public XmItem XmItem { get; set; }

        /// <summary>The category name (大类名称) of the entry; custom entries of one category stand in for each other.</summary>
        public string DlmcId { get; set; }

        /// <summary>Whether the entry is the user's own (自定义分析), not the library's.</summary>
        public bool IsZbCost()
        {
            return IsCustomAnalze;
        }
    }
	/// <summary>
    /// 用于处理对计价费用标准文件的处理C
    /// </summary>
    public static class DalrenorFyBzHelper
    {

        private static XDocument confDoc;

        private static string confPath;

        private static Dictionary<string, FyBzItem> _AllFyBzItems;

    }


    public class FyBzItem
    {
        private XElement ele;

        private List<FybzFile> _fybzFiles;
        /// <summary>
        /// 费用标准文件
        /// </summary>
        public List<FybzFile> FybzFiles
        {
            get
            {
                return this._fybzFiles;
            }
            set
            {
                this._fybzFiles = value;
            }
        }
    }
}
