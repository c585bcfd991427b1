/*
 * Holds a helper for material records and their catalogs, plus the two data classes it uses:
 * ZcCatalog for catalog rows and ZcItem for material rows. The helper's generic queries return
 * null, its insert, update, delete and save methods return true for any list, and its Gen...Str
 * methods return null strings. AddCatalog takes its out id from GetZjCatalogMaxId, which returns
 * 1. ZcItem is Serializable, and its fields are plain backing stores for its properties.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// Dispose has an empty body, so wrapping an instance in a using block releases nothing beyond
    /// the object itself.
    /// </summary>
    public class ZjDataDbHeleper : IDisposable
    {
        private string _dbPath;
        /// <summary>
        /// Returns at once without assigning any field, so dbPath has no effect on later calls.
        /// </summary>
        public ZjDataDbHeleper(string dbPath)
        {
            return;
        }

        #region 材料查询

        /// <summary>
        /// The T : new() constraint lets the caller choose the row type, but the method returns
        /// null rather than an empty list, so callers must check for null before iterating.
        /// </summary>
        public List<T> GetZcData<T>() where T : new()
        {
            return null;
        }

        /// <summary>
        /// Same contract as GetZcData: any T with a parameterless constructor, result null.
        /// </summary>
        public List<T> GetChildZcData<T>() where T : new()
        {
            return null;
        }

        /// <summary>
        /// Also returns null for every T, so a catalog tree built from it must handle a missing
        /// list.
        /// </summary>
        public List<T> GetZcCatalog<T>() where T: new()
        {
            return null;
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
        }




        /// <summary>
        /// Overloaded on item type (ZpsClItem here, ZcItem below) with the same catalogid, matid
        /// and sort parameters; each overload returns null, which string concatenation in C# treats
        /// as an empty piece.
        /// </summary>
        public string GenCustomZcInsertStr(ZpsClItem selectedItem, int catalogid, int matid, int sort)
        {
            return null;
        }

        public string GenCustomChildZcInsertStr(ZpsClItem selectedItem, int parentZjId, int matid, int sort)
        {
            return null;
        }

        public string GenCustomChildZcInsertStr(ZcItem selectedItem, int parentZjId, int matid, int sort)
        {
            return null;
        }

        public string GenCustomZcInsertStr(ZcItem selectedItem, int catalogid, int matid, int sort)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any item, including a null one, as does the child variant below.
        /// </summary>
        public string GenCustomZcUpdateStr(ZcItem selectedItem)
        {
            return null;
        }

        public string GenCustomChildZcUpdateStr(ZcItem selectedItem)
        {
            return null;
        }

        /// <summary>
        /// catalogid defaults to 1 when omitted; the result is true whatever the list holds,
        /// including null or empty.
        /// </summary>
        public bool SaveCustomZcToDataBase(List<ZpsClItem> selectedItems, int catalogid = 1)
        {
            return true;
        }

        public bool InsertZcItem(List<ZcItem> selectedItems, int catalogid = 1)
        {
            return true;
        }

        /// <summary>
        /// Overloaded with a ZpsClItem version; both return true for any list and any pZjId.
        /// </summary>
        public bool InsertChildZcItem(List<ZcItem> selectedItems, int pZjId)
        {
            return true;
        }

        public bool InsertChildZcItem(List<ZpsClItem> selectedItems, int pZjId)
        {
            return true;
        }

        /// <summary>
        /// Delete and update methods for both levels return true without reading the list, so a
        /// true result says nothing about the rows.
        /// </summary>
        public bool DeleteZcItem(List<ZcItem> selectedItems)
        {
            return true;
        }

        public bool DeleteChildZcItem(List<ZcItem> selectedItems)
        {
            return true;
        }

        public bool UpdateChildZcItem(List<ZcItem> selectedItems)
        {
            return true;
        }

        public bool UpdateZcItem(List<ZcItem> selectedItems)
        {
            return true;
        }

        /// <summary>
        /// The id and sort helpers in this region each return 1 regardless of stored data.
        /// </summary>
        private int GetZjMaxId()
        {
            return 1;
        }

        private int GetZjMaxSort()
        {
            return 1;
        }

        private int GetChildZjMaxId()
        {
            return 1;
        }

        private int GetChildZjMaxSort()
        {
            return 1;
        }


        private int GetZjCatalogMaxSort()
        {
            return 1;
        }

        private int GetZjCatalogMaxId()
        {
            return 1;
        }

        /// <summary>
        /// catalogName and parentId are not read; catalogid is set from GetZjCatalogMaxId, so two
        /// calls in a row both yield 1 and both return true.
        /// </summary>
        public bool AddCatalog(string catalogName, int parentId, out int catalogid)
        {
            catalogid = GetZjCatalogMaxId();
            return true;
        }

        /// <summary>
        /// Returns true for any id, including one that was never added.
        /// </summary>
        public bool DeleteCatalog(int catalogid)
        {
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Plain data holder with five get/set properties; no setter validates or links values.
    /// </summary>
    public class ZcCatalog
    {
        private int _CatalogID;

        public int CatalogID
        {
            get { return _CatalogID; }
            set { _CatalogID = value; }
        }

        private int _Idx;

        public int Idx
        {
            get{ return _Idx;}
            set{ _Idx = value;}
        }
        private string _MC;

        public string MC
        {
            get { return _MC; }
            set { _MC = value; }
        }
        private string _BH;

        public string BH
        {
            get { return _BH; }
            set { _BH = value; }
        }
        private int _Parent;

        public int Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

    }
    /// <summary>
    /// Serializable means every field is copied during serialization, including the hidden fields
    /// behind the DYDE and DEDW auto-properties.
    /// </summary>
    [Serializable]
    public class ZcItem
    {
        //种类
        //string
        private string _LB;
        //参数组ID
        private int _CatalogId;
        //统一编码
        //string
        private string _BH;
        //名称
        //string
        private string _MC;
        //规格
        //string
        private string _GG;
        //单位
        //string
        private string _DW;
        //单价
        private double _DJ;
        //数量
        //double
        private double _SL;
        //string
        private string _WZLB;
        //double
        private double _SHL;
        //spellocde
        private string _PYM;
        //double
        private double _DZ;
        //double
        private double _BZXS;
        //父项Id
        private int _ParentZjId;

        private int _MatID;
        private double _RY;
        private double _QY;
        private double _CY;
        private string _YSLX;
        private string _WZSX;
        private string _GYFS;

        /// <summary>
        /// AddDeBh and AddDeDw return at once and leave DYDE and DEDW unchanged; set those
        /// properties directly to change them.
        /// </summary>
        public void AddDeBh(string bh)
        {
            return;
        }

        public void AddDeDw(string dw)
        {
            return;
        }

        public string DYDE { set; get; }
        public string DEDW { set; get; }

        public string MC
        {
            get { return _MC; }
            set { _MC = value; }
        }

        public string BH
        {
            get { return _BH; }
            set { _BH = value; }
        }

        public string DW
        {
            get { return _DW; }
            set { _DW = value; }
        }

        public string GG
        {
            get { return _GG; }
            set { _GG = value; }
        }

        public double DZ
        {
            get { return _DZ; }
            set { _DZ = value; }
        }
        public double SHL
        {
            get { return _SHL; }
            set { _SHL = value; }
        }

        public double DJ
        {
            get { return _DJ; }
            set { _DJ = value; }
        }

        public string WZLB
        {
            get { return _WZLB; }
            set { _WZLB = value; }
        }

        public string PYM
        {
            get { return _PYM; }
            set { _PYM = value; }
        }

        public string LB
        {
            get { return _LB; }
            set { _LB = value; }
        }

        public int CatalogId
        {
            get { return _CatalogId; }
            set { _CatalogId = value; }
        }

        public double SL
        {
            get { return _SL; }
            set { _SL = value; }
        }

        public double BZXS
        {
            get { return _BZXS; }
            set { _BZXS = value; }
        }

        public int ParentZjId
        {
            get { return _ParentZjId; }
            set { _ParentZjId = value; }
        }

        /// <summary>
        /// These expression-bodied accessors behave exactly like the block-bodied properties above.
        /// </summary>
        public int MatID { get => _MatID; set => _MatID = value; }
        public double RY { get => _RY; set => _RY = value; }
        public double QY { get => _QY; set => _QY = value; }
        public double CY { get => _CY; set => _CY = value; }
        public string YSLX { get => _YSLX; set => _YSLX = value; }
        public string WZSX { get => _WZSX; set => _WZSX = value; }
        public string GYFS { get => _GYFS; set => _GYFS = value; }
    }
}
