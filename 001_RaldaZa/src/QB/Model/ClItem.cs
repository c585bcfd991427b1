using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using QB.Core.EnumType;

namespace QB.Model
{
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public class ClItem : EntityBase, IClItem, ICanSetZY
    {
        /// <summary>
        /// DataContractSerializer skips constructors, so a deserialized item keeps BL and ClList as
        /// the stream supplies them.
        /// </summary>
        public ClItem()
        {
            BL = 1;
            ClList = new List<IClItem>();
        }

        /// <summary>
        /// Not a DataMember, so it is lost on serialization and must be set again through AddChild.
        /// </summary>
        public long ParentId { get; set; }

        [DataMember]
        public long CatalogId { get; set; }
        [DataMember]
        public string BH { get; set; }
        [DataMember]
        public string JGBM { get; set; }
        [DataMember]
        public string MC { get; set; }
        [DataMember]
        public string GG { get; set; }
        [DataMember]
        public string DW { get; set; }
        [DataMember]
        public decimal SL { get; set; }
        [DataMember]
        public decimal DJ { get; set; }
        [DataMember]
        public decimal SQDJ { get; set; }
        [DataMember]
        public decimal XJ { get; set; }
        [DataMember]
        public decimal ZZSL { get; set; }

        [DataMember]
        public decimal SHDJ { get; set; }
        [DataMember]
        public decimal SQHJ { get; set; }
        [DataMember]
        public decimal SHHJ { get; set; }
        [DataMember]
        public decimal JE { get; set; }
        [DataMember]
        public decimal BL { get; set; }
        [DataMember]
        public string JGLY { get; set; }
        [DataMember]
        public decimal JZDJ { get; set; }
        [DataMember]
        public decimal BHSJZDJ { get; set; }
        [DataMember]
        public decimal HSJZDJ { get; set; }
        [DataMember]
        public string FXCBFD { get; set; }

        private bool _zycl;
        private string _lb;
        [DataMember]
        public string LB
        {
            get { return _lb; }
            set { _lb = value; }
        }

        [DataMember]
        public string DWGCMC { get; set; }

        [DataMember]
        public string DWGCPosition { get; set; }

        /// <summary>
        /// A true value is dropped unless LB is already GLF, GLXM or ZM, so set LB before ZYCL.
        /// </summary>
        [DataMember]
        public bool ZYCL
        {
            get { return _zycl; }
            set
            {
                if (value)
                {
                    if (CanSetZY())
                        _zycl = value;
                }
                else
                {
                    _zycl = value;
                }
            }
        }

        [DataMember]
        public bool Header { get; set; }

        [DataMember]
        public List<IClItem> ClList { get; set; }

        [IgnoreDataMember]
        public IEnumerable<IClItem> Items { get { return ClList; } }

        public ClType ClType { get; set; }

        public string ZYBH { get; set; }
        public string ZYXH { get; set; }
        public string ZYMC { get; set; }
        public string ZYGG { get; set; }
        public string ZYDW { get; set; }
        public string ZYZCZLD { get; set; }
        public string ZYCLLY { get; set; }
        public decimal ZYXZRgF { get; set; }
        public decimal ZYXZClF { get; set; }
        public decimal ZYXZJxF { get; set; }
        public decimal ZYXZZgjF { get; set; }
        public decimal ZYXZQtF { get; set; }
        public decimal ZYXZFlF { get; set; }
        public decimal ZYGCJE { get; set; }

        public string DEBEXSM { get; set; }
        public string DEBFDM { get; set; }
        public string DEBDW { get; set; }
        public decimal DEBDJJE { get; set; }
        public string SBSM { get; set; }
        public string DEBBZ { get; set; }
        public string DEBZDMZ { get; set; }
        public bool LockMark { get; set; }

        public int XuHao { get; set; }
        public int RowID { get; set; }
        public int RowType { get; set; }
        public int RowPriority { get; set; }
        public int ZYState { get; set; }
        public bool IsJG { get; set; }
        public bool IsAssign { get; set; }
        public string ClBH { get; set; }
        public string ClName { get; set; }
        public string ClSpec { get; set; }
        public string ClLB { get; set; }
        public string CllbName { get; set; }
        public double ClJE { get; set; }
        public double ClSL { get; set; }
        public double Qty { get; set; }
        public double XiaoJi { get; set; }
        public double RGJE { get; set; }
        public double CLJE { get; set; }
        public double JXJE { get; set; }
        public double ZJGCJE { get; set; }
        public double GLJE { get; set; }
        public double ZYRGCost { get; set; }
        public double ZYCLCost { get; set; }
        public double ZYJXCost { get; set; }
        public double ZYJGCost { get; set; }
        public double ZYGLJECost { get; set; }
        public List<IClItem> MatchZyItems { get; set; }

        /// <summary>
        /// Only GLF counts here, though CanSetZY also accepts GLXM and ZM.
        /// </summary>
        [IgnoreDataMember]
        public bool IsZY
        {
            get { return this.LB == "GLF"; }
            // Marked a main item, the row takes the class that makes it one (GLF); unmarked, it
            // loses that class.
            set
            {
                if (value)
                    this.LB = "GLF";
                else if (this.LB == "GLF")
                    this.LB = null;
            }
        }

        public bool CanSetZY()
        {
            bool result = this.LB == "GLF" || this.LB == "GLXM" || this.LB == "ZM";
            return result;
        }
        /// <summary>
        /// Passing false leaves LB unchanged.
        /// </summary>
        public void SetZY(bool isZY)
        {
            if (isZY)
            {
                this.LB = "GLF";
            }
        }

        public void AddChilds(IEnumerable<IClItem> clItems)
        {
            if (clItems == null) return;
            if (ClList == null) ClList = new List<IClItem>();
            foreach (var clItem in clItems)
            {
                this.AddChild(clItem);
            }
        }

        public void AddChild(IClItem clItem)
        {
            if (clItem == null) return;
            if (ClList == null) ClList = new List<IClItem>();
            ClList.Add(clItem);
            // Copies the current Id, so a later change to this item's Id does not reach children
            // already added.
            clItem.ParentId = this.Id;
        }

        /// <summary>
        /// Returns default when the property is missing, null or of another type; there is no
        /// conversion.
        /// </summary>
        public TValue GetExtPropValueAs<TValue>(string name)
        {
            var tempVal = this.GetExtPropValue(name);
            if (tempVal is TValue) return (TValue)tempVal;
            return default(TValue);
        }

        public virtual object GetExtPropValue(string name)
        {
            object retVal = null;
            var hasValue = false;
            hasValue = GetPropertyValue(name, ref retVal);
            if (hasValue && retVal != null)
            {
                UpgradeReturnObjValue(retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Hook for a value read through GetExtPropValue: a derived item brings an old-format value
        /// up to date in place. An item of this class keeps the value as read.
        /// </summary>
        protected virtual void UpgradeReturnObjValue(object value)
        {
        }

        /// <summary>
        /// Overwrites ret even when the property is not found.
        /// </summary>
        public bool GetExtPropValue(string name, ref object ret)
        {
            object retVal = "";
            var hasValue = false;
            hasValue = GetPropertyValue(name, ref retVal);
            ret = retVal;
            return hasValue;
        }

        public object GetPropertyValue(string name)
        {
            object retVal = "";
            GetPropertyValue(name, ref retVal);
            return retVal;
        }

        public bool GetPropertyValue(string name, ref object ret)
        {
            // Case-sensitive public lookup; a null or empty name reports not found.
            var property = string.IsNullOrEmpty(name) ? null : this.GetType().GetProperty(name);
            if (property == null) return false;
            ret = property.GetValue(this, null);
            return true;
        }
        /// <summary>
        /// Compares only BH; tempCl must not be null.
        /// </summary>
        public bool CompareSame(ClItem tempCl)
        {
            var ret = true;
            ret = object.Equals(this.GetType().GetProperty("BH").GetValue(this, null), tempCl.GetType().GetProperty("BH").GetValue(tempCl, null));

            return ret;
        }
    
        /// <summary>
        /// 类别 of the line in the exchange file ("xmlb", "qfbz", ...; ParseService).
        /// </summary>
        [IgnoreDataMember]
        public string Type { get; set; }

        /// <summary>
        /// 是否暂估: the material's price is provisional (the exchange file's CLXX IsZG).
        /// </summary>
        [DataMember]
        public bool IsZgj { get; set; }

        /// <summary>
        /// A row of the main-material list made from a stored row (null for none); isExpand starts
        /// its match list (MatchZyItems) empty, for the rows it will hold.
        /// </summary>
        public ClItem(bool isExpand, ClItemRow row)
            : this()
        {
            if (isExpand)
                this.MatchZyItems = new List<IClItem>();
        }

        /// <summary>单位 of the main-material list's row (the ClDW of the row it shows).</summary>
        public string ClDW { get; set; }

        /// <summary>代号</summary>
        public string ClDH { get; set; }

        /// <summary>The row was added by the program (the wage rows of the list).</summary>
        public bool Flag { get; set; }

        public DateTime CreateDate { get; set; }

        /// <summary>人工费金额</summary>
        public double GRFJE { get; set; }

        /// <summary>材料费金额</summary>
        public double CLFJE { get; set; }

        /// <summary>机械费金额</summary>
        public double JXFJE { get; set; }

        /// <summary>综合费金额</summary>
        public double ZHGFJE { get; set; }

        /// <summary>管理费金额</summary>
        public double GLFJE { get; set; }

        /// <summary>一级工日单价</summary>
        public double PriceFirstRank { get; set; }

        /// <summary>The row was merged (合并) from an imported report.</summary>
        public bool Hbdw { get; set; }

        /// <summary>机械单价费: the row's price is a machine price.</summary>
        public bool JXDJF { get; set; }

        /// <summary>材料单价费: the row's price is a material price.</summary>
        public bool CLDJF { get; set; }

        /// <summary>甲供来源</summary>
        public string JGSource { get; set; }

        /// <summary>修改前金额: the price the row had before a wage row was put beside it.</summary>
        public double XiuGaiMaJE { get; set; }

        /// <summary>
        /// Makes the row a sub-row (of the given row type) of a main-material row: its match list
        /// starts empty.
        /// </summary>
        public void InitClItemExpand(int rowType)
        {
            this.RowType = rowType;
            this.MatchZyItems = new List<IClItem>();
        }

        /// <summary>Kind of the row in the main-item settings (ZYCL, JGCL, FBFX).</summary>
        public CatalogType CatalogType { get; set; }

        /// <summary>The row is the user's own (私有), not exported or listed.</summary>
        public bool IsPrivate { get; set; }

        /// <summary>A copy of the row that belongs to owner (owner's only row).</summary>
        public ClItem Fork(Catalog owner)
        {
            ClItem copy = (ClItem)MemberwiseClone();
            owner.ClItems = new List<ClItem> { copy };
            return copy;
        }
    }
}
