/*
 * Holds one comparison row as a serializable object derived from MajorCompareRow: string and
 * decimal values, a list of GridcellModel entries, two string-keyed groupings of such entries, and
 * a list of child Mmitems that lets rows nest. Each property only reads or writes its backing
 * field, with no checks, copies or derived values, so whatever code builds a row must fill it
 * before other code reads it.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Because the class is marked Serializable, every field type, including LocationInfo,
    /// GridcellModel and the MajorCompareRow base, must also be serializable for binary
    /// serialization to succeed; a field of a non-serializable type would make serialization throw.
    /// </summary>
    [Serializable]
    public class Mmitems : MajorCompareRow
    {
        /// <summary>
        /// Auto-property, unlike the rest, which use explicit backing fields; it reads 0 until
        /// assigned.
        /// </summary>
        public long Id { get; set; }

        private LocationInfo _locationInfo;
        private string _mc;
        private string _bh;
        private string _dw;
        private string _gg;
        private decimal _gcl;
        private decimal _kzj;
        private string _result;
        private string _tbr;
        private decimal _tbrKzj;
        private string _path;
        private string _fileName;
        private string _gcmc;
        private string _xmtz;
        private string _keyStrOri;
        private string _keyStr;
        private long _zbDocId;
        private string _xmPosition;
        private string _percentage;
        private List<GridcellModel> _mitemBidderFees;
        private List<Mmitems> _mmitemlList;
        private bool _header;
        private string _locateUrl;
        private Dictionary<string, List<GridcellModel>> _difMitemBidderFeesGroupByValue;
        private Dictionary<string, List<GridcellModel>> _allMitemBidderFeesGroupByValue;
        public string MC
        {
        	get
        	{
        		return _mc;
        	}
        	set
        	{
        		_mc = value;
        	}
        }
        public string BH
        {
        	get
        	{
        		return _bh;
        	}
        	set
        	{
        		_bh = value;
        	}
        }
        public string DW
        {
        	get
        	{
        		return _dw;
        	}
        	set
        	{
        		_dw = value;
        	}
        }
        public string GG
        {
        	get
        	{
        		return _gg;
        	}
        	set
        	{
        		_gg = value;
        	}
        }
        public decimal Gcl
        {
        	get
        	{
        		return _gcl;
        	}
        	set
        	{
        		_gcl = value;
        	}
        }
        public decimal KZJ
        {
        	get
        	{
        		return _kzj;
        	}
        	set
        	{
        		_kzj = value;
        	}
        }
        public string Result
        {
        	get
        	{
        		return _result;
        	}
        	set
        	{
        		_result = value;
        	}
        }
        public string Tbr
        {
        	get
        	{
        		return _tbr;
        	}
        	set
        	{
        		_tbr = value;
        	}
        }
        public decimal TbrKZJ
        {
        	get
        	{
        		return _tbrKzj;
        	}
        	set
        	{
        		_tbrKzj = value;
        	}
        }
        public string Path
        {
        	get
        	{
        		return _path;
        	}
        	set
        	{
        		_path = value;
        	}
        }
        public string FileName
        {
        	get
        	{
        		return _fileName;
        	}
        	set
        	{
        		_fileName = value;
        	}
        }
        public string GCMC
        {
        	get
        	{
        		return _gcmc;
        	}
        	set
        	{
        		_gcmc = value;
        	}
        }
        public string XMTZ
        {
        	get
        	{
        		return _xmtz;
        	}
        	set
        	{
        		_xmtz = value;
        	}
        }
        public string KeyStrOri
        {
        	get
        	{
        		return _keyStrOri;
        	}
        	set
        	{
        		_keyStrOri = value;
        	}
        }
        public string KeyStr
        {
        	get
        	{
        		return _keyStr;
        	}
        	set
        	{
        		_keyStr = value;
        	}
        }
        public long ZBDocId
        {
        	get
        	{
        		return _zbDocId;
        	}
        	set
        	{
        		_zbDocId = value;
        	}
        }
        public string XmPosition
        {
        	get
        	{
        		return _xmPosition;
        	}
        	set
        	{
        		_xmPosition = value;
        	}
        }
        public string Percentage
        {
        	get
        	{
        		return _percentage;
        	}
        	set
        	{
        		_percentage = value;
        	}
        }
        /// <summary>
        /// The list is stored and returned by reference, so code that adds to the list it got from
        /// this getter changes this row's data directly.
        /// </summary>
        public List<GridcellModel> MitemBidderFees
        {
        	get
        	{
        		return _mitemBidderFees;
        	}
        	set
        	{
        		_mitemBidderFees = value;
        	}
        }
        /// <summary>
        /// Child rows of the same type, which lets a row hold nested rows to any depth.
        /// </summary>
        public List<Mmitems> MmitemlList
        {
        	get
        	{
        		return _mmitemlList;
        	}
        	set
        	{
        		_mmitemlList = value;
        	}
        }
        public bool Header
        {
        	get
        	{
        		return _header;
        	}
        	set
        	{
        		_header = value;
        	}
        }
        public string locateUrl
        {
        	get
        	{
        		return _locateUrl;
        	}
        	set
        	{
        		_locateUrl = value;
        	}
        }
        /// <summary>
        /// Has no setter, so outside code cannot assign a location through this property.
        /// </summary>
        public LocationInfo LocationInfo
        {
        	get
        	{
        		return _locationInfo;
        	}
        }
        /// <summary>
        /// Leaves every field at its default: strings, lists and dictionaries null, decimals and
        /// longs 0, Header false.
        /// </summary>
        public Mmitems()
        {
        }
        /// <summary>
        /// Maps a string key to a list of GridcellModel entries; the same dictionary instance is
        /// stored and returned, so edits made through the getter alter this row, and reading a
        /// missing key through the indexer throws as with any Dictionary.
        /// </summary>
        public Dictionary<string, List<GridcellModel>> DifMitemBidderFeesGroupByValue
        {
        	get
        	{
        		return _difMitemBidderFeesGroupByValue;
        	}
        	set
        	{
        		_difMitemBidderFeesGroupByValue = value;
        	}
        }
        /// <summary>
        /// Same shape as DifMitemBidderFeesGroupByValue but a separate instance; setting one never
        /// updates the other, so code that fills both must keep them consistent itself.
        /// </summary>
        public Dictionary<string, List<GridcellModel>> AllMitemBidderFeesGroupByValue
        {
        	get
        	{
        		return _allMitemBidderFeesGroupByValue;
        	}
        	set
        	{
        		_allMitemBidderFeesGroupByValue = value;
        	}
        }
    }
}
