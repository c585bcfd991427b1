using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using QB.Core.EnumType;

namespace QB.Model
{
    /// <summary>
    /// 项目行
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    [DataContract()]
    public class XmItem : EntityBase, IXmItem, ICanSetZY
    {

        private string position;//排序码
        public int OrderNumber {
            get 
            {
                if(this.position == null) return 0;
                // Counts the dot-separated segments of Position, so "1.2.3" gives 3 and a code
                // with no dot gives 1. A null Position gives 0.
                return position.Split(new char[] { '.' }).ToList().Count; 
            }
        }
        #region 构造函数

        public XmItem()
        {
        }
        #endregion


        #region 属性

        /// <summary>
        /// 排序码
        /// </summary>
        [DataMember()]
        public string Position
        {
            get { return position; }
            set { position = value; }
        }
        private string bh;
        /// <summary>
        /// 编号
        /// </summary>
        [DataMember()]
        public string BH
        {
            get { return bh; }
            set { bh = value; }
        }

        private string mc;
        /// <summary>
        /// 名称
        /// </summary>
        [DataMember()]
        public string MC
        {
            get { return mc; }
            set { mc = value; }
        }

        /// <summary>The item's name (MC).</summary>
        public string Name
        {
            get { return mc; }
        }

        /// <summary>The id of the tender's item this one answers (0 when not matched).</summary>
        public long ZbqdId { get; set; }

        private string dw;
        /// <summary>
        /// 单位
        /// </summary>
        [DataMember()]
        public string DW
        {
            get { return dw; }
            set { dw = value; }
        }


        private decimal sl;
        /// <summary>
        /// 数量
        /// </summary>
        [DataMember()]
        public decimal SL
        {
            get { return sl; }
            set { sl = value; }
        }


        private decimal dj;
        /// <summary>
        /// 单价
        /// </summary>
        [DataMember()]
        public decimal DJ
        {
            get { return dj; }
            set { dj = value; }
        }


        private decimal hj;
        /// <summary>
        /// 合价
        /// </summary>
        [DataMember()]
        public decimal HJ
        {
            get { return hj; }
            set { hj = value; }
        }


        private string xmtz;
        /// <summary>
        /// 项目特征
        /// </summary>
        [DataMember()]
        public string XMTZ
        {
            get { return xmtz; }
            set {
                this.xmtz = value;
            }
        }


        private string lx;
        /// <summary>
        /// 类型
        /// </summary>
        [DataMember()]
        public string Lx
        {
            get { return lx; }
            set { lx = value; }
        }

        /// <summary>
        /// True for type "3" when JSGZ equals the fixed bill rule, or for type "5" whose "定额"
        /// property exists and equals "qingdan". The existence check runs before the value is read.
        /// </summary>
        public bool IsQdx() {
            return ((this.Lx == "3" && this.JSGZ == CommonStatus.QDX_JSGZ_FIXED))
                 || ((this.Lx == "5" && this.IsExistedPropValue("定额") && this.GetPropValue("定额") == "qingdan"));
        }
        
        /// <summary>
        /// Same shape as IsQdx, but matches the quota rule for type "3" and "dingezi" for type "5".
        /// </summary>
        public bool IsDex() {
            return ((this.Lx == "3" && this.JSGZ == CommonStatus.DEX_JSGZ_FIXED))
                 || ((this.Lx == "5" && this.IsExistedPropValue("定额") && this.GetPropValue("定额") == "dingezi"));
        }


        public bool IsQdDeZx()
        {
            // While the bill fee switch is off, every item counts. Otherwise only a type "5" item
            // whose property exists and is not "是" returns false. A missing property counts as
            // true.
            if (CommonStatus.CurrentCalNodeTag.IsQdfOpen == false) return true;  // 清单费开启才有这些费用放到独立子项中

            if (this.Lx == "5")
            {
                if (this.IsExistedPropValue("是否归到独立子项"))
                {
                    return this.GetPropValue("是否归到独立子项") == "是";
                }
            }
            return true;
        }
        /// <summary>
        /// 特征汇总
        /// </summary>
        public string XMTZ2{get { return global::BLL.UtilityBll.GetXmtz2(xmtz); }}


        private string jsgz;
        /// <summary>
        /// Has no DataMember, so a data-contract round trip leaves this null, and IsQdx and IsDex
        /// then match only through type "5".
        /// </summary>
        public string JSGZ
        {
            get { return jsgz; }
            set { jsgz = value; }
        }

        /// <summary>
        /// Has no DataMember, so it is absent from data-contract output and reads back as 0.
        /// </summary>
        private long parentId;
        /// <summary>
        /// 父ID
        /// </summary>
        public long ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        private Catalog catalog;
        /// <summary>
        /// 分部编号
        /// </summary>
        [DataMember()]
        public Catalog Catalog
        {
            get { return catalog; }
            set { catalog = value; }
        }

        private long catalogId;
        /// <summary>
        /// 分部ID
        /// </summary>
        [DataMember()]
        public long CatalogId
        {
            get { return catalogId; }
            set { catalogId = value; }
        }

        private string catalogPath;
        /// <summary>
        /// 编号路径
        /// </summary>
        [DataMember()]
        public string CatalogPath
        {
            get { return catalogPath; }
            set { catalogPath = value; }
        }

        private decimal rgf;
        /// <summary>
        /// 人工费
        /// </summary>
        [DataMember()]
        public decimal RGF
        {
            get { return rgf; }
            set { rgf = value; }
        }

        private decimal clf;
        /// <summary>
        /// 材料费
        /// </summary>
        [DataMember()]
        public decimal CLF
        {
            get { return clf; }
            set { clf = value; }
        }

        private decimal sbf;
        /// <summary>
        /// 设备费
        /// </summary>
        [DataMember()]
        public decimal SBF
        {
            get { return sbf; }
            set { sbf = value; }
        }

        private decimal jxf;
        /// <summary>
        /// 机械费
        /// </summary>
        [DataMember()]
        public decimal JXF
        {
            get { return jxf; }
            set { jxf = value; }
        }

        private decimal qgf;
        /// <summary>
        /// 其他（除人材机外的，如定额子目，调差费等等）
        /// </summary>
        [DataMember()]
        public decimal QGF
        {
            get { return qgf; }
            set { qgf = value; }
        }

        private decimal lr;
        /// <summary>
        /// 利润
        /// </summary>
        [DataMember()]
        public decimal LR
        {
            get { return lr; }
            set { lr = value; }
        }

        private decimal gf;
        /// <summary>
        /// 规费
        /// </summary>
        [DataMember()]
        public decimal GF
        {
            get { return gf; }
            set { gf = value; }
        }

        private decimal sj;
        /// <summary>
        /// 税金
        /// </summary>
        [DataMember()]
        public decimal SJ
        {
            get { return sj; }
            set { sj = value; }
        }

        private List<XmItem> xmitems;
        /// <summary>
        /// 子项目行集合
        /// </summary>
        [DataMember()]
        public List<XmItem> XmItems
        {
            get { return xmitems; }
            set { xmitems = value; }
        }

        private List<XhlItem> xhlitems;
        /// <summary>
        /// 组成工作内容集合
        /// </summary>
        [DataMember()]
        public List<XhlItem> XhlItems
        {
            get { return xhlitems; }
            set { xhlitems = value; }
        }

        /// <summary>
        /// 兼容旧GBQ数据保存
        /// </summary>
        [DataMember()]
        public string BmCode { get; set; }

        private bool _zYXM = false;
        /// <summary>
        /// 是否暂载项目
        /// </summary>
        [DataMember()]
        public bool ZYXM
        {
            get { 
                return _zYXM; 
            }
            set { 
                _zYXM = value;
            }
        }

        [IgnoreDataMember()]
        public ClType ClType { get; set; }

        /// <summary>
        /// How the item stands against the standard list (Inserted: it is not in it).
        /// </summary>
        [IgnoreDataMember()]
        public XmItemStates State { get; set; }

        /// <summary>
        /// 路径: the item's section path and code, the same for the item in the tender and a bid.
        /// </summary>
        public string Path { get { return CatalogPath + "|" + BH; } }

        /// <summary>
        /// The item is taken from the current project.
        /// </summary>
        [IgnoreDataMember()]
        public bool 当前工程提取 { get; set; }
        public string ZYBH { get; set; }
        public string ZYDW { get; set; }
        public decimal ZYSL { get; set; }
        public decimal ZYDJ { get; set; }
        public decimal ZYBFHJ { get; set; }

        public bool IsZY
        {
            get { return this._zYXM; }
        }

        /// <summary>
        /// Prefixes a space to the child's own name, so adding the same item twice gives two
        /// spaces. XmItems must already be assigned.
        /// </summary>
        public void AddXmItem(XmItem item) {
            item.MC = " "+ item.MC;
            this.XmItems.Add(item);
        }

        /// <summary>
        /// The provisional flag may be set only when neither precision flag is set. SetZY does not
        /// check this itself.
        /// </summary>
        public bool CanSetZY() {
            return !(this.IsLimitedCommPrecision || this.IsZlbmPrecision);
        }
        public void SetZY(bool isZY) {
            this.ZYXM = isZY;
        }

        public int GetQdXh() {
            if (this.BH != null && this.BH.Length > 12)
            {
                // BH must be at least 13 characters. Characters 10 to 12 pick the group, e.g.
                // "0101010010002" reads "002" and gives 2. Codes not listed give -1.
                string r = this.BH.Substring(10, 3);
                if (r == "001" || r == "003" || r == "013" || r == "014" || r == "014" || r == "021" || r == "022" || r == "023" || r == "022" || r == "025"
                     || r == "026" || r == "027" || r == "028" || r == "029"
                    )
                {
                    return 1;
                }
                else if (r == "002")
                {
                    return 2;
                }
                else if (r == "004" || r == "005" || r == "006")
                {
                    return 3;
                }
            }
            return -1;
        }
       
        public static int GetXh(string bm) {
            if (bm == null || bm.Length < 13) return -1;
            // Returns the same three characters as a plain number, e.g. "0101010010013" gives 13.
            // int.Parse throws if they are not digits.
            return int.Parse(bm.Substring(10, 3));
        }
        public decimal GetFormatSl() {
            // JSGZ doubles as the format type, so the same quantity can format differently per
            // rule.
            string fmtsltype = this.JSGZ;
            return global::BLL.UtilityBll.GetFormatSl(this.SL, fmtsltype);
        }

        public bool GetExtPropValue(string name, ref object ret) {
            // Only "序号" is answered, and only when the item reports that property. On false, ret
            // is left as passed in.
            if (this.IsExistedPropValue(name)) {
                if (name == "序号") {
                    ret = this.GetQdXh();
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Kind of this row; QbInvalid rows are left out of the evaluation.
        /// </summary>
        [DataMember()]
        public XMItemType XmItemType { get; set; }

        /// <summary>
        /// Set when the row's price is held to the common precision; such a row may not be marked provisional.
        /// </summary>
        [DataMember()]
        public bool IsLimitedCommPrecision { get; set; }

        /// <summary>
        /// Set when the row's price is held to the bill-code precision; such a row may not be marked provisional.
        /// </summary>
        [DataMember()]
        public bool IsZlbmPrecision { get; set; }

        /// <summary>
        /// The row's extra properties ("定额", "是否归到独立子项", "序号") are attributes of the XML
        /// node it was read from (EntityBase.XElement); a row with no node has none.
        /// </summary>
        public bool IsExistedPropValue(string name)
        {
            return !string.IsNullOrEmpty(name) && this.XElement != null && this.XElement.Attribute(name) != null;
        }

        /// <summary>
        /// The attribute's text; null when the row has no such attribute.
        /// </summary>
        public string GetPropValue(string name)
        {
            if (!this.IsExistedPropValue(name)) return null;
            return this.XElement.Attribute(name).Value;
        }

        [IgnoreDataMember()]
        public string KeyStrOri
        {
            get;set;
        }
        [IgnoreDataMember()]
        public string KeyStr { get; set; }
    
        /// <summary>
        /// 项目类别: "xmlb" for a bill item, "csxmlb" for a measure item (ParseService).
        /// </summary>
        [IgnoreDataMember()]
        public string Type { get; set; }

        /// <summary>
        /// 序号 as the exchange file numbers the item within its section.
        /// </summary>
        [IgnoreDataMember()]
        public string ItemOrderNumber { get; set; }

        /// <summary>
        /// 工程量 as the exchange file gives it.
        /// </summary>
        [IgnoreDataMember()]
        public decimal Count { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        [IgnoreDataMember()]
        public string GG { get; set; }

        /// <summary>
        /// 清单键: the item's place in its file (section path and code), the same in the tender and
        /// a bid.
        /// </summary>
        public string ItemKey
        {
            get { return CatalogPath + "|" + BH; }
        }
        /// <summary>
        /// The item this one is a sub-item of (null for a top item).
        /// </summary>
        public XmItem ParentItem { get; set; }

        /// <summary>
        /// The document the item belongs to.
        /// </summary>
        public Document Project { get; set; }

        /// <summary>
        /// A copy of the item with its own (copied) list of sub-items.
        /// </summary>
        public object Clone()
        {
            XmItem copy = (XmItem)MemberwiseClone();
            copy.XmItems = XmItems == null ? new List<XmItem>() : new List<XmItem>(XmItems);
            return copy;
        }

        /// <summary>Kind of the row in the main-item settings (QDXM, CSXM).</summary>
        public CatalogType CatalogType { get; set; }

        /// <summary>The row is the user's own (私有), not exported or listed.</summary>
        public bool IsPrivate { get; set; }

        /// <summary>The measure item is an equipment cost (设备费).</summary>
        public bool IsEquipmentCost { get; set; }
    }
}
