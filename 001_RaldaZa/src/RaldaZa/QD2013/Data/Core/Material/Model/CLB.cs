/*
 * Serializable material record deriving from BaseModel, so it can go through the BaseModel-typed
 * insert, update and fetch calls. Every property is a plain get/set over its own private field,
 * with no checks, defaults or conversion. Apart from ID, the numeric values are nullable, so an
 * unset value stays null instead of turning into 0. Dates and the delete flag are held as strings.
 */
using System;

namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 实体类CLB 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class CLB : BaseModel
    {

        #region Model
        /// <summary>
        /// ID is a plain int, so a new instance reads 0 until it is set.
        /// </summary>
        private int _id;
        /// <summary>
        /// CLDLBID and CLLBID are two separate ids that share one description; both stay null until
        /// assigned.
        /// </summary>
        private int? _cldlbid;
        private int? _cllbid;
        private int? _sort;
        /// <summary>
        /// CLBH, SCLBH and CLINFOBH are three independent code fields; setting one never changes
        /// another.
        /// </summary>
        private string _clbh;
        private string _sclbh;
        private string _clmc;
        private string _cldw;
        private string _clgg;
        private string _pp;
        /// <summary>
        /// Price held as decimal?, so a record with no price (null) is told apart from a price of
        /// 0.
        /// </summary>
        private decimal? _cldj;
        private string _cllb;
        private string _pym;
        /// <summary>
        /// No parsing is done on RegDate, ModDate or IsDel; whatever text is set comes back as is.
        /// </summary>
        private string _regdate;
        private string _moddate;
        private string _isdel;
        private string _clinfobh;
        private decimal? _ZZSL;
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
        /// 市场材料编号
        /// </summary>
        public string SCLBH
        {
            set { _sclbh = value; }
            get { return _sclbh; }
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
        /// 材料单价内容
        /// </summary>
        public decimal? CLDJ
        {
            set { _cldj = value; }
            get { return _cldj; }
        }

        /// <summary>
        /// ZZSL carries no description; it is a nullable decimal with the same plain get/set as
        /// CLDJ.
        /// </summary>
        public decimal? ZZSL
        {
            set { _ZZSL = value; }
            get { return _ZZSL; }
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
        #endregion Model

    }
}
