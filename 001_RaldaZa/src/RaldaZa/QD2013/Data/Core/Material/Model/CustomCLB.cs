/*
 * Serializable material record deriving from BaseModel, close to CLB but carrying a category name
 * (LBMC) and remark (BZ) in place of SCLBH and ZZSL. The modelled properties are plain get/set
 * over private fields with no checks. Four further properties give the same data other names. They
 * have no storage of their own and read and write through ID, CLBH, CLMC and CLDW. They are marked
 * XmlIgnore, so XML serialization keeps only the original names.
 */
using System;

namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 实体类CustomCLB 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class CustomCLB : BaseModel
    {
        #region Model
        /// <summary>
        /// ID is a plain int and reads 0 until set; the id alias below shares this field.
        /// </summary>
        private int _id;
        private int? _cldlbid;
        private int? _cllbid;
        private int? _sort;
        private string _clbh;
        private string _clmc;
        private string _cldw;
        private string _clgg;
        private string _pp;
        private decimal? _cldj;
        /// <summary>
        /// LBMC holds the category name on the record itself, separate from CLLBID; nothing here
        /// keeps the two in step.
        /// </summary>
        private string _lbmc;
        private string _cllb;
        private string _pym;
        private string _regdate;
        private string _moddate;
        /// <summary>
        /// IsDel, RegDate and ModDate are kept as raw strings with no parsing.
        /// </summary>
        private string _isdel;
        private string _clinfobh;
        /// <summary>
        /// BZ is the remark text; it stays null until set.
        /// </summary>
        private string _bz;
        /// <summary>
        /// 材料编号
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 材料类别ID
        /// </summary>
        public int? CLDLBID
        {
            set { _cldlbid = value; }
            get { return _cldlbid; }
        }
        /// <summary>
        /// 材料类别ID
        /// </summary>
        public int? CLLBID
        {
            set { _cllbid = value; }
            get { return _cllbid; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int? Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        /// <summary>
        /// 材料编号
        /// </summary>
        public string CLBH
        {
            set { _clbh = value; }
            get { return _clbh; }
        }
        /// <summary>
        /// 市场材料编号
        /// </summary>
        public string CLINFOBH
        {
            set { _clinfobh = value; }
            get { return _clinfobh; }
        }
       
        /// <summary>
        /// 材料名称
        /// </summary>
        public string CLMC
        {
            set { _clmc = value; }
            get { return _clmc; }
        }
        /// <summary>
        /// 材料单位
        /// </summary>
        public string CLDW
        {
            set { _cldw = value; }
            get { return _cldw; }
        }
        /// <summary>
        /// 材料规格
        /// </summary>
        public string CLGG
        {
            set { _clgg = value; }
            get { return _clgg; }
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public string PP
        {
            set { _pp = value; }
            get { return _pp; }
        }
        /// <summary>
        /// 材料单价
        /// </summary>
        public decimal? CLDJ
        {
            set { _cldj = value; }
            get { return _cldj; }
        }
        /// <summary>
        /// 类别名称
        /// </summary>
        public string LBMC
        {
            set { _lbmc = value; }
            get { return _lbmc; }
        }
        /// <summary>
        /// 材料类别
        /// </summary>
        public string CLLB
        {
            set { _cllb = value; }
            get { return _cllb; }
        }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string PYM
        {
            set { _pym = value; }
            get { return _pym; }
        }
        public string RegDate
        {
            set { _regdate = value; }
            get { return _regdate; }
        }
        public string ModDate
        {
            set { _moddate = value; }
            get { return _moddate; }
        }
        public string IsDel
        {
            set { _isdel = value; }
            get { return _isdel; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ
        {
            set { _bz = value; }
            get { return _bz; }
        }
        #endregion Model

        // 用户补充材料窗体所读的名字：记录 ID、编号、名称、单位各为上面的列
        [System.Xml.Serialization.XmlIgnore] public int id { get { return ID; } set { ID = value; } }
        /// <summary>
        /// Like the id alias above, Code has no field of its own: setting Code = "A1" stores "A1"
        /// in CLBH, and CLBH then returns "A1" too.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public string Code { get { return CLBH; } set { CLBH = value; } }
        /// <summary>
        /// Name reads and writes CLMC the same way.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public string Name { get { return CLMC; } set { CLMC = value; } }
        /// <summary>
        /// Unit reads and writes CLDW; XmlIgnore on all four aliases stops XmlSerializer from
        /// writing each value a second time.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public string Unit { get { return CLDW; } set { CLDW = value; } }
    }
}
