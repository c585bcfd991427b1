/*
 * Models one 工料机 row of a comparison: code, name, unit, specification, quantities, control prices,
 * file location and bidder, plus per-bidder fee cells and fee groupings keyed by string. Rows can
 * nest through MaterailList, forming a tree that CopyItem duplicates recursively. Id is assigned
 * lazily: reading it while unset stores a value from NewId, so later reads return that same
 * number. Apart from Id and CopyItem, each property only reads or writes its backing field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 工料机
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class MMaterails : MajorCompareRow
    {
        /// <summary>
        /// _id is nullable so that a never-set Id shows as null; the getter treats 0 as unset as
        /// well.
        /// </summary>
        private long? _id;
        /// <summary>
        /// Reading Id while _id is null or 0 stores NewId's result in _id and returns it, so this
        /// getter has a side effect. For example, a fresh row read once gets 2433433 and keeps it
        /// on later reads. Setting Id to 0 makes the next read replace it again.
        /// </summary>
        public long Id { get { return _id == 0 || _id == null ? (long)(_id = NewId()) : (long)_id; } set { _id = value; } }

        /// <summary>
        /// NewId returns the same constant on every call, so every row whose Id is first read while
        /// unset ends up with that same Id.
        /// </summary>
        private long NewId()
        {
            return 2433433;
        }

        private int _NUMBER;
        /// <summary>
        /// 序号
        /// </summary>
        public int NUMBER
        {
            get { return _NUMBER; }
            set { _NUMBER = value; }
        }
        private string _MC;
        /// <summary>
        /// 名称
        /// </summary>
        public string MC
        {
            get { return _MC; }
            set { _MC = value; }
        }
        private string _BH;
        /// <summary>
        /// 编号
        /// </summary>
        public string BH
        {
            get { return _BH; }
            set { _BH = value; }
        }
        private string _DW;
        /// <summary>
        /// 单位
        /// </summary>
        public string DW
        {
            get { return _DW; }
            set { _DW = value; }
        }
        private string _GG;
        /// <summary>
        /// 规格
        /// </summary>
        public string GG
        {
            get { return _GG; }
            set { _GG = value; }
        }
        /// <summary>
        /// Gcl, TbSl, KZJ and TbrKZJ are decimals and read as 0 when never set.
        /// </summary>
        private decimal _GCL;
        /// <summary>
        /// 工程量
        /// </summary>
        public decimal Gcl
        {
            get { return _GCL; }
            set { _GCL = value; }
        }
        private decimal _TBSL;
        /// <summary>
        /// 投标数量
        /// </summary>
        public decimal TbSl
        {
            get { return _TBSL; }
            set { _TBSL = value; }
        }
        private decimal _KZJ;
        /// <summary>
        /// 控制价
        /// </summary>
        public decimal KZJ
        {
            get { return _KZJ; }
            set { _KZJ = value; }
        }
        private string _LB;
        /// <summary>
        /// 类别
        /// </summary>
        public string LB
        {
            get { return _LB; }
            set { _LB = value; }
        }
        private string _Result;
        /// <summary>
        /// 结果
        /// </summary>
        public string Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private string _Tbr;
        /// <summary>
        /// 投标人
        /// </summary>
        public string Tbr
        {
            get { return _Tbr; }
            set { _Tbr = value; }
        }
        private decimal _TbrKZJ;
        /// <summary>
        /// 投标人控制价
        /// </summary>
        public decimal TbrKZJ
        {
            get { return _TbrKZJ; }
            set { _TbrKZJ = value; }
        }
        /// <summary>
        /// Path and FileName are stored separately, and nothing in this class joins them into one
        /// full path.
        /// </summary>
        private string _Path;
        /// <summary>
        /// Documents路径
        /// </summary>
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
        private string _FileName;
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        private string _GCMC;
        /// <summary>
        /// 工程费
        /// </summary>
        public string GCMC
        {
            get { return _GCMC; }
            set { _GCMC = value; }
        }

        private long _ZBDocId;
        /// <summary>
        /// 招标文档Id
        /// </summary>
        public long ZBDocId
        {
            get { return _ZBDocId; }
            set { _ZBDocId = value; }
        }


        /// <summary>
        /// Percentage is held as a string, so any arithmetic on it is left to the reader.
        /// </summary>
        private string _Percentage;
        /// <summary>
        /// 百分比
        /// </summary>
        public string Percentage
        {
            get { return _Percentage; }
            set { _Percentage = value; }
        }


        /// <summary>
        /// MmaterBidderFees starts null because the constructor does not create it, and CopyItem
        /// does not carry it over to a copy.
        /// </summary>
        private List<GridcellModel> _MmaterBidderFees;
        /// <summary>
        /// 费用
        /// </summary>
        public List<GridcellModel> MmaterBidderFees
        {
            get { return _MmaterBidderFees; }
            set { _MmaterBidderFees = value; }
        }
        /// <summary>
        /// MaterailList holds child rows of the same type, which is what lets CopyItem recurse;
        /// null means the row has no children.
        /// </summary>
        private List<MMaterails> _MaterailList;
        public List<MMaterails> MaterailList
        {
            get { return _MaterailList; }
            set { _MaterailList = value; }
        }
        private bool _Header;
        public bool Header
        {
            get { return _Header; }
            set { _Header = value; }
        }
        private string _locateUrl;
        /// <summary>
        /// 跳转url
        /// </summary>
        public string locateUrl
        {
            get { return _locateUrl; }
            set { _locateUrl = value; }
        }

        /// <summary>
        /// LocationInfo has only a getter, so outside code can read it but cannot assign it.
        /// </summary>
        private LocationInfo _locationInfo;
        public LocationInfo LocationInfo
        {
            get { return _locationInfo; }
        }
        /// <summary>
        /// Each of the four dictionaries maps a string key to the grid cells grouped under it. They
        /// start null and are filled by callers, and CopyItem does not copy them.
        /// </summary>
        private Dictionary<string, List<GridcellModel>> difMmaterBidderFeesGroupByValue;
        /// <summary>
        /// 分部分项所有费用
        /// </summary>
        public Dictionary<string, List<GridcellModel>> DifMmaterBidderFeesGroupByValue
        {
            get { return difMmaterBidderFeesGroupByValue; }
            set { difMmaterBidderFeesGroupByValue = value; }
        }

        private Dictionary<string, List<GridcellModel>> allMmaterBidderFeesGroupByValue;
        /// <summary>
        /// 分部分项所有费用
        /// </summary>
        public Dictionary<string, List<GridcellModel>> AllMmaterBidderFeesGroupByValue
        {
            get { return allMmaterBidderFeesGroupByValue; }
            set { allMmaterBidderFeesGroupByValue = value; }
        }


        private Dictionary<string, List<GridcellModel>> difMmaterGCBidderFeesGroupByValue;
        /// <summary>
        /// 分部分项工程费
        /// </summary>
        public Dictionary<string, List<GridcellModel>> DifMmaterGCBidderFeesGroupByValue
        {
            get { return difMmaterGCBidderFeesGroupByValue; }
            set { difMmaterGCBidderFeesGroupByValue = value; }
        }

        private Dictionary<string, List<GridcellModel>> allMmaterGCBidderFeesGroupByValue;

        /// <summary>
        /// 分部分项所有工程费
        /// </summary>
        public Dictionary<string, List<GridcellModel>> AllMmaterGCBidderFeesGroupByValue
        {
            get { return allMmaterGCBidderFeesGroupByValue; }
            set { allMmaterGCBidderFeesGroupByValue = value; }
        }
        /// <summary>
        /// Leaves every field at its default: strings, lists and dictionaries null, numbers 0,
        /// booleans false, _id null.
        /// </summary>
        public MMaterails()
        {

        }
        /// <summary>
        /// 复制节点 前后端  - 不能变更id
        /// </summary>
        /// <returns></returns>
        public MMaterails CopyItem()
        {
            // Only the fields assigned below are copied. Id, KZJ, TbrKZJ, Result, Tbr, Path,
            // FileName, GCMC, ZBDocId, Header, locateUrl and all fee collections keep their
            // defaults on the copy. Because _id is not copied, the copy's Id comes from NewId on
            // its first read.
            MMaterails newItem = new MMaterails();
            //********前台修改***********
            newItem.NUMBER = NUMBER;
            newItem.BH = BH;
            newItem.DW = DW;
            newItem.GG = GG;
            newItem.Percentage = Percentage;
            newItem.LB = LB;
            newItem.TbSl = TbSl;
            // One '*' is appended to the copy's name, so "A" becomes "A*". A null MC becomes "*",
            // because string concatenation treats null as empty.
            newItem.MC = MC + "*";//修改名称
            newItem.Gcl = Gcl;
            //***********不变***********
            if (MaterailList != null)
            {
                // A new list is created so the copy's children are separate from the source's; if
                // the source list is null, the copy's list stays null too.
                newItem.MaterailList = new List<MMaterails>();
                foreach (MMaterails activity in MaterailList)
                {
                    // Each child is copied by its own CopyItem, so the recursion walks the whole
                    // subtree and every descendant's name also gains a '*'. The tree must not
                    // contain a row among its own descendants, or the recursion never ends.
                    MMaterails newAct = activity.CopyItem();
                    newItem.MaterailList.Add(newAct);
                }
            }

            return newItem;
        }
    }
}
