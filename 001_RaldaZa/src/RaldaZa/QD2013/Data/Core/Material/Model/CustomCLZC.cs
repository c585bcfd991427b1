/*
 * Describes one material record: stored columns with their backing fields, a link to a
 * CustomRationContentZcList, and many extra values kept only in memory. Properties marked
 * XmlIgnore are skipped by XmlSerializer, so an XML copy carries only the unmarked properties. The
 * lower-case and English-named properties such as Code and Name forward to the stored ones, so
 * both names read and write the same field. The two parameterised constructors fill different
 * subsets of the fields and leave the rest at their defaults.
 */
using System;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// [Serializable] lets formatter-based serialization write every field, including the storage
    /// behind XmlIgnore properties; XmlIgnore affects only XmlSerializer.
    /// </summary>
    [Serializable]
    public class CustomCLZC : BaseModel
    {
        // Where a material made for a supplementary ration comes from: the ration, when and by whom (not saved).
        [System.Xml.Serialization.XmlIgnore]
        public int CustomRationId { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string CreateTime { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string RationBh { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string ProjectId { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string Creator { get; set; }

        #region Constructor & 属性

        private int _id;              //记录ID
        private int _parentid;        //父ID，用于构成树状结构
        private decimal? _hl;         //换算系数
        private int _sort;            //排序
        private string _clbh;         //材料编号
        private string _clmc;         //材料名称
        private string _clgg;         //规格
        private string _cldw;         //单位
        private decimal? _cldj;       //单价
        private decimal? _clhj;       //合价
        private string _cllb;         //材料类别
        private string _pp;           //品牌
        private decimal? _clsl;       //数量
        private string _clinfobh;     //材料信息编号
        private string _bz;           //备注
        /// <summary>
        /// 记录ID
        /// </summary>
        public int ID
        {
            get{ return _id;}
            set{ _id=value;}
        }
        /// <summary>
        /// 父ID，用于构成树状结构
        /// </summary>
        public int ParentID
        {
            get{ return _parentid;}
            set{ _parentid=value;}
        }
        /// <summary>
        /// 换算系数
        /// </summary>
        public decimal? HL
        {
            get{ return _hl;}
            set{ _hl=value;}
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort
        {
            get{ return _sort;}
            set{ _sort=value;}
        }
        /// <summary>
        /// 材料编号
        /// </summary>
        public string CLBH
        {
            get{ return _clbh;}
            set{ _clbh=value;}
        }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string CLMC
        {
            get{ return _clmc;}
            set{ _clmc=value;}
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string CLGG
        {
            get{ return _clgg;}
            set{ _clgg=value;}
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string CLDW
        {
            get{ return _cldw;}
            set{ _cldw=value;}
        }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal? CLDJ
        {
            get{ return _cldj;}
            set{ _cldj=value;}
        }
        /// <summary>
        /// 合价
        /// </summary>
        public decimal? CLHJ
        {
            get{ return _clhj;}
            set{ _clhj=value;}
        }
        /// <summary>
        /// 材料类别
        /// </summary>
        public string CLLB
        {
            get{ return _cllb;}
            set{ _cllb=value;}
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public string PP
        {
            get{ return _pp;}
            set{ _pp=value;}
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? CLSL
        {
            get{ return _clsl;}
            set{ _clsl=value;}
        }
        /// <summary>
        /// 材料信息编号
        /// </summary>
        public string CLINFOBH
        {
            get{ return _clinfobh;}
            set{ _clinfobh=value;}
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ
        {
            get{ return _bz;}
            set{ _bz=value;}
        }
        
        /// <summary>
        /// Not marked XmlIgnore, so XmlSerializer writes it along with the record; it stays null
        /// until set.
        /// </summary>
        private CustomRationContentZcList _customRationContentZcList;
        public CustomRationContentZcList CustomRationContentZcList
        {
            get
            {
                return _customRationContentZcList;
            }
            set
            {
                _customRationContentZcList = value;
            }
        }

        
        #endregion

        /// <summary>
        /// Leaves every field at its default: ints 0, and nullable decimals and strings null.
        /// </summary>
        public CustomCLZC()
        {
        }

        /// <summary>
        /// 上级材料 parentId 的一条组成物：编号、类别、名称、单位、单价
        /// </summary>
        public CustomCLZC(int parentId, string clbh, int type, string clmc, string cldw, double cldj)
        {
            // type is stored as its decimal text in CLLB, e.g. 2 becomes "2". The double price
            // goes through an explicit decimal cast, which throws OverflowException for NaN,
            // infinity or values outside decimal's range. HL, CLHJ and CLSL stay null.
            _parentid = parentId;
            _clbh = clbh;
            _cllb = type.ToString();
            _clmc = clmc;
            _cldw = cldw;
            _cldj = (decimal)cldj;
        }

        // 用户补充材料窗体所读的名字：记录 ID、父 ID、编号、名称、单位、类别、备注各为上面的列；其余只在内存里，不存入材料表
        [System.Xml.Serialization.XmlIgnore] public int id { get { return ID; } set { ID = value; } }
        [System.Xml.Serialization.XmlIgnore] public int ParentId { get { return ParentID; } set { ParentID = value; } }
        [System.Xml.Serialization.XmlIgnore] public string Code { get { return CLBH; } set { CLBH = value; } }
        [System.Xml.Serialization.XmlIgnore] public string Name { get { return CLMC; } set { CLMC = value; } }
        [System.Xml.Serialization.XmlIgnore] public string Unit { get { return CLDW; } set { CLDW = value; } }
        [System.Xml.Serialization.XmlIgnore] public string Type { get { return CLLB; } set { CLLB = value; } }
        [System.Xml.Serialization.XmlIgnore] public string Remark { get { return BZ; } set { BZ = value; } }
        /// <summary>
        /// These auto-properties start at default values: ints and decimals at 0, strings and
        /// PbMeasureHol at null, and each enum at its zero value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public int Type1 { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string Type2 { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string Type2Code { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string Type2Json { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string Location { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string JobConent { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string GYFS { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string GYFSNet { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string JSJBX { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string JGZJ { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string JBQDCode { get; set; }
        [System.Xml.Serialization.XmlIgnore] public decimal CzPriceSelf { get; set; }
        [System.Xml.Serialization.XmlIgnore] public decimal CzPriceFromCai { get; set; }
        [System.Xml.Serialization.XmlIgnore] public decimal ZxPriceSelf { get; set; }
        [System.Xml.Serialization.XmlIgnore] public decimal ZxPriceFromCai { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string CBX { get; set; }
        [System.Xml.Serialization.XmlIgnore] public int CanGl { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string XH { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string UnitWeight { get; set; }
        [System.Xml.Serialization.XmlIgnore] public ZhuCaiTypeEnum ZhuCaiType { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string ZhuCaiId { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string ZxYsCode { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string ZxYsMeasureHol { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string PbCode { get; set; }
        [System.Xml.Serialization.XmlIgnore] public decimal? PbMeasureHol { get; set; }
        [System.Xml.Serialization.XmlIgnore] public string NormRate { get; set; }
        [System.Xml.Serialization.XmlIgnore] public DefaultLibraryPriceTypeEnum DefaultPrice { get; set; }
        [System.Xml.Serialization.XmlIgnore] public DefaultLibraryPriceSourceTypeEnum DefaultSource { get; set; }

        /// <summary>
        /// 材料导航中选中的一条材料：编号、名称、单位、单价、合价与数量
        /// </summary>
        public CustomCLZC(string clbh, string clmc, string cldw, decimal cldj, decimal clhj, decimal clsl)
        {
            // ParentID, Sort and CLLB are not set here, so they stay 0, 0 and null. CLHJ is taken
            // as given, not computed from CLDJ and CLSL.
            _clbh = clbh;
            _clmc = clmc;
            _cldw = cldw;
            _cldj = cldj;
            _clhj = clhj;
            _clsl = clsl;
        }
    }
}
