using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace RaldaZa.QD2013.Model.材料
{
    #region 定位 总价材料 定义

    /// <summary>定位的单项子目材料信息</summary>
    [Serializable]
    public class DwZyClSbItem : IBaseReadClInfo, IClBh
    {
        /// <summary>
        /// 材料类别
        /// </summary>
        public string LB { get; set; }

        #region 基本信息

        public string BH { get; set; }

        /// <summary>定额工料机二级分类编码</summary>
        public string JGBM { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string GG { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string DW { get; set; }

        #endregion
        #region 系统表中的字段

        /// <summary>数量</summary>
        public double SL { get; set; }

        /// <summary>增值税税率，报表中读取</summary>
        public double ZZSL { get; set; }
        /// <summary>
        /// 不含税价
        /// </summary>
        public double SQDJ { get; set; }
        /// <summary>
        /// 含税价
        /// </summary>
        public double SHDJ { get; set; }
        /// <summary>
        /// 不含税合计
        /// </summary>
        public double SQHJ { get; set; }
        /// <summary>
        /// 含税合计
        /// </summary>
        public double SHHJ { get; set; }
        /// <summary>
        /// 不含税指导价
        /// </summary>
        public double BHSJZDJ { get; set; }
        /// <summary>
        /// 含税指导价
        /// </summary>
        public double HSJZDJ { get; set; }

        /// <summary>费用承担方</summary>
        public string FXCBFD { get; set; }

        #endregion

        #region  QDGS2013版定额的工料机表

        /// <summary>
        /// 价格来源，用于区分市场价和系统中配置的价格，ChangeDwItemListClbhForKcjd方法使用的字段
        /// </summary>
        public string JGLY { get; set; }

        public string LB2
        {
            set;
            get;
        }

        #endregion

        /// <summary>
        /// 空格去除的名称
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        private string _trimMC;

        /// <summary>
        /// Cached on first read once the result is non-empty. The value is MC with spec separator
        /// characters removed by ClStringUtil. A null or empty MC yields "", and because "" does
        /// not count as a cache hit, it is re-evaluated on every read. The cache field is neither
        /// binary- nor XML-serialized, so it is rebuilt after loading.
        /// </summary>
        [XmlIgnore]
        public string TrimMC
        {
            get
            {
                if (string.IsNullOrEmpty(_trimMC))
                {
                    if (string.IsNullOrEmpty(this.MC))
                        _trimMC = "";
                    else
                        _trimMC = ClStringUtil.RemoveSpecSeparatorChar(this.MC);
                }
                return _trimMC;
            }
        }

        /// <summary>
        /// 空格去除的规格型号
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        private string _trimGG;

        /// <summary>
        /// Only leading and trailing white space is removed here, unlike TrimMC, which strips spec
        /// separator characters. A non-empty result is kept and returned on later reads, even after
        /// GG is set again.
        /// </summary>
        [XmlIgnore]
        public string TrimGG
        {
            get
            {
                if (string.IsNullOrEmpty(this._trimGG))
                {
                    if (string.IsNullOrEmpty(this.GG))
                    {
                        this._trimGG = "";
                    }
                    else
                        this._trimGG = this.GG.Trim();
                }
                return this._trimGG;
            }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public double BHSKZJDJ { get; set; }
        public double BQCLF { get; set; }
        public double BQGGFY { get; set; }
        public double BQGLF { get; set; }
        public double BQJCF { get; set; }
        public double BQLR { get; set; }
        public double BQQTF { get; set; }
        public double BQY { get; set; }
        public double CBJ { get; set; }
        public double CLDJ { get; set; }
        public double CLF { get; set; }
        public string CLLY { get; set; }
        public int CLSJ { get; set; }
        public double DJ { get; set; }
        public double FDBL { get; set; }
        public static string Formula { get; set; }
        public double GGFY { get; set; }
        public double GLF { get; set; }
        public double HJ { get; set; }
        public int Id { get; set; }
        public string Index { get; set; }
        public double JXSYF { get; set; }
        public double KZJDJ { get; set; }
        public double KZJHJ { get; set; }
        public double LR { get; set; }
        public double QTF { get; set; }
        public double SGGF { get; set; }
        public double USERPRICE { get; set; }
        public double USERPRICE_HJ { get; set; }
        public double USERPRICE_LAST_CLF { get; set; }
        public double USERPRICE_LAST_CLSJ { get; set; }
        public double USERPRICE_LAST_GGFY { get; set; }
        public double USERPRICE_LAST_GLF { get; set; }
        public double USERPRICE_LAST_JXSY { get; set; }
        public double USERPRICE_LAST_LR { get; set; }
        public double USERPRICE_LAST_QTF { get; set; }
        public double USERPRICE_LAST_SGGF { get; set; }
        public double USERPRICE_LAST_ZCF { get; set; }
        public string YS { get; set; }
        public double ZCF { get; set; }
        public int 持平 { get; set; }
        public double NodeKey { get; set; }
        /// <summary>不含税控制价费用中材料金额</summary>
        public double BHSKZJFYZCJE { get; set; }
        /// <summary>所属单位工程</summary>
        [XmlIgnore]
        [field: NonSerialized]
        public GcCatalog GcCatalog { get; set; }
        public int SourceType { get; set; }

        /// <summary>
        /// 查找时新建的行（不在单位工程的材料表中）
        /// </summary>
        public bool IsNew { get; set; }
        public double Sn { get; set; }

        // 按属性名设置的几项（SetByCheck 的属性名）
        public const string var_ResultMaterials = "ResultMaterials";
        public const string var_QXBM = "QXBM";
        public const string var_ClZyclTjfs = "ClZyclTjfs";

        // 从估算指标读入的值：资源行与材料的 ID，数量和单价的原文，以及 AAA、BBB 两项数值
        public int RID { get; set; }
        public int MID { get; set; }
        public string SLStr { get; set; }
        public string DJStr { get; set; }
        public double AAA { get; set; }
        public double BBB { get; set; }

        /// <summary>
        /// 独立定额明细: the entries whose competition is checked count for the line's KZJ
        /// </summary>
        public List<DwEdmxItem> DwEdmxList { get; set; } = new List<DwEdmxItem>();

        /// <summary>
        /// 行的 XML 形式：元素名为类型名，每个有值的简单属性（数字、文字、布尔）一个属性
        /// </summary>
        public System.Xml.Linq.XElement ToXElement()
        {
            var element = new System.Xml.Linq.XElement(GetType().Name);
            foreach (var prop in GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                if (!prop.CanRead || prop.GetIndexParameters().Length > 0
                    || !(prop.PropertyType.IsPrimitive || prop.PropertyType == typeof(string) || prop.PropertyType == typeof(decimal)))
                {
                    continue;
                }
                var value = prop.GetValue(this, null);
                if (value != null)
                {
                    element.SetAttributeValue(prop.Name, value);
                }
            }
            return element;
        }

        [NonSerialized]
        private RaldaZa.QD2013.QDCommon.DwZyClSbItemPlus _dwZyClSbItemPlus;

        /// <summary>
        /// 导入时对本行的改动记录（编号、名称、单位、规格、类别改动前后的值）
        /// </summary>
        [XmlIgnore]
        public RaldaZa.QD2013.QDCommon.DwZyClSbItemPlus DwZyClSbItemPlus
        {
            get { return _dwZyClSbItemPlus; }
            set { _dwZyClSbItemPlus = value; }
        }

        /// <summary> 含税市场价、税率、风险系数、包装系数与市场价（替换材料时写入汇总项） </summary>
        public double SjHsj { get; set; }
        public double Shuil { get; set; }
        public double Fxxs { get; set; }
        public double Bzxs { get; set; }
        public double Jg { get; set; }

        /// <summary> 自有材料的类型名称（供材、定设、甲供、暂估主材、乙供） </summary>
        public string TypeName { get; set; }

        /// <summary>An item with a code or a name (an empty row is not looked up).</summary>
        [XmlIgnore]
        public bool IsValid
        {
            get { return !string.IsNullOrEmpty(BH) || !string.IsNullOrEmpty(MC); }
        }

        /// <summary>The kind of the bill item the material belongs to.</summary>
        public string QdType { get; set; }

        /// <summary>The specification before it was last changed.</summary>
        public string GgOld { get; set; }

        /// <summary>The quantity formula (计算公式).</summary>
        public double JSGS { get; set; }

        /// <summary>The colour the item is shown in (a System.Windows.Media colour; none: null).</summary>
        [XmlIgnore]
        public object Color { get; set; }

        /// <summary>The conversion (换算) text and the merge mark (合并标志), with their values before a change.</summary>
        public string Zh { get; set; }
        public string Hbbz { get; set; }
        public string BaseZh { get; set; }
        public string BaseHbbz { get; set; }
    }
    /// <summary>
    /// <para> 定位单项的子目处理结果DwTargetInfo的字段 List<DwZyClSbItem> 对象</para>
    /// </summary>
    [Serializable]
    public class DwZyClSbTable : List<DwZyClSbItem>
    {
    }

    /// <summary>
    /// 定位的单项子目的子节中，人材机表数据为该类型的对象
    /// </summary>
    public class DwJgclItem : DwZyClSbItem
    {
        public override string ToString()
        {
            // Joins LB, BH and JGBM with no separator, and null parts print as empty. LB "A", BH
            // "01", JGBM "B2" gives "A01B2", which is the same text as LB "A0", BH "1", JGBM "B2".
            return string.Format("{0}{1}{2}", this.LB, this.BH, this.JGBM);
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string ClLbmc { get; set; }
        public bool IsNull { get; set; }
        public double KZJSHDJ { get; set; }
        public double KZJSHHJ { get; set; }
        public double KZJSL { get; set; }
        public double KZJSQDJ { get; set; }
        public string ResultMaterials { get; set; }
        public string SourceDwgcName { get; set; }
        public string Xfl { get; set; }
        // 加工材料行的类别（写入 LB）
        public const string 主要加工 = "主要加工";
        public const string 计价材料表 = "计价材料表";
        public const string 辅助加工 = "辅助加工";

        /// <summary>
        /// 行的排序号属性名；新加入的行写 -1
        /// </summary>
        public const string idxyd = nameof(idxyd);

        /// <summary>
        /// 清单序号（分隔行和表头行取新的 GUID）
        /// </summary>
        public string QDXH { get; set; }

        /// <summary>
        /// 行所属定额的编号（NewDwGljFinder 对同一名称规格键只收每个定额的第一行）
        /// </summary>
        public string DEDMBH { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public string MxId { get; set; }

        /// <summary>
        /// 行所来自的元素的路径（Dwgc.GetPath）
        /// </summary>
        public string SourcePath { get; set; }

        /// <summary>
        /// 行所依据的 XML 元素（RefreshData 从它读值）
        /// </summary>
        [XmlIgnore]
        public System.Xml.Linq.XElement XElement_UnderBinding_Legacy { get; set; }

        /// <summary>
        /// 从 XElement_UnderBinding_Legacy 重读各属性：每个可写的属性取同名 XML 属性的值（按属性类型转换）；
        /// 元素没有该属性时取 staticProperties（工程的属性）中的同名值；都没有时不变
        /// </summary>
        public void RefreshData(Dictionary<string, string> staticProperties)
        {
            var element = XElement_UnderBinding_Legacy;
            if (element == null)
                return;
            foreach (var prop in GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                if (!prop.CanWrite || prop.GetIndexParameters().Length > 0
                    || !(prop.PropertyType.IsPrimitive || prop.PropertyType == typeof(string) || prop.PropertyType == typeof(decimal)))
                {
                    continue;
                }
                string text = element.Attribute(prop.Name)?.Value;
                if (text == null && (staticProperties == null || !staticProperties.TryGetValue(prop.Name, out text)))
                {
                    continue;
                }
                prop.SetValue(this, RaldaZa.Framework.Extension.PropertyInfoExtensions.GetSetableValue(prop, text), null);
            }
        }

        /// <summary>材料指引窗口's name of the material (its MC).</summary>
        public string Name
        {
            get { return this.MC; }
        }

        /// <summary>材料指引窗口's text of the material: code, name and unit.</summary>
        public string PerString
        {
            get { return string.Format("{0} {1} {2}", this.BH, this.MC, this.DW).Trim(); }
        }

        /// <summary>The material's labour formula (工日消耗的计算式); empty when none is set.</summary>
        public RaldaZa.QD2013.Model.工具类.ExpFormItem ExpFormItem1 { get; } = new RaldaZa.QD2013.Model.工具类.ExpFormItem();
    }
    /// <summary>
    /// 定位的单项子目的树节点.Items属性的类型
    /// </summary>
    [Serializable]
    public class DwJgclTable : List<DwJgclItem>
    {

    }

    #endregion

    /// <summary>
    /// 项目整理界面中的
    /// </summary>
    #region 

    [Serializable]
    public class XmZyClSbItem
    {
        public string BH { get; set; }
        public string MC { get; set; }
        public string GG { get; set; }
        public string DW { get; set; }
        public double SL { get; set; }
        public double SQDJ { get; set; }
        public double SHDJ { get; set; }
        public string LB { get; set; }
        /// <summary>
        /// Same cached trim rule as DwZyClSbItem.TrimMC: a non-empty result is reused on later
        /// reads, and an empty MC is re-evaluated each time.
        /// </summary>
        [XmlIgnore]
        public string TrimMC
        {
            get
            {
                if (string.IsNullOrEmpty(_trimMC))
                {
                    if (string.IsNullOrEmpty(this.MC))
                        _trimMC = "";
                    else
                        _trimMC = ClStringUtil.RemoveSpecSeparatorChar(this.MC);
                }
                return _trimMC;
            }
        }

        /// <summary>
        /// Not persisted by either serializer, so after loading TrimMC is recomputed from MC.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        private string _trimMC;


        /// <summary>
        /// Trims only outer white space of GG; once non-empty, the result is kept.
        /// </summary>
        [XmlIgnore]
        public string TrimGG
        {
            get
            {
                if (string.IsNullOrEmpty(this._trimGG))
                {
                    if (string.IsNullOrEmpty(this.GG))
                    {
                        this._trimGG = "";
                    }
                    else
                        this._trimGG = this.GG.Trim();
                }
                return this._trimGG;
            }
        }

        /// <summary>空格去除的规格型号</summary>
        [NonSerialized()]
        [XmlIgnore()]
        private string _trimGG;

        // Plain values the callers read and write; each keeps the value last set.
        public double AAA { get; set; }
        public double BBB { get; set; }

        /// <summary>数量的原文</summary>
        public string SLStr { get; set; }
        public double DJ { get; set; }
        public double BZBFB { get; set; }

        /// <summary>
        /// 自定义的审核口径（按其规范取成分材料的单价）；未设置时为 null
        /// </summary>
        public ZyClShCustom SHCustom { get; set; }

        /// <summary>
        /// 独立定额明细: the entries whose competition is checked count for the line's KZJ
        /// </summary>
        public List<DwEdmxItem> DwEdmxList { get; set; } = new List<DwEdmxItem>();
    }

    /// <summary>
    /// One 独立定额明细 entry: its code and whether it takes part in competition.
    /// </summary>
    [Serializable]
    public class DwEdmxItem
    {
        public string BH { get; set; }
        public bool IsChecked { get; set; }
    }

    /// <summary>
    /// 主材设备行自定义的审核口径
    /// </summary>
    [Serializable]
    public class ZyClShCustom
    {
        /// <summary>规范（如 湖北 的规范，成分材料单价全额计入）</summary>
        public string 规范 { get; set; }
    }

    [Serializable]
    public class XmZyClSbTable : List<XmZyClSbItem>
    {

    }

    #endregion 
}
