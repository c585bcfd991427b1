/*
 * Serializable category record; unlike CLB it does not derive from BaseModel, so it cannot be
 * passed where BaseModel is required. ParentID and Sort are nullable and stay null until set.
 */
using System;

namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 实体类CLLB 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class CLLB
    {

        #region Model
        private int _id;
        private string _lbmc;
        private string _cllb;
        private string _lbbm;
        private int? _parentid;
        private int? _sort;

        public int ID
        {
            set { _id = value; }
            get { return _id; }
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
        public string CLLB1
        {
            // The property is named CLLB1 because C# forbids a member with the same name as its
            // enclosing type.
            set { _cllb = value; }
            get { return _cllb; }
        }
        /// <summary>
        /// 类别编码
        /// </summary>
        public string LBBM
        {
            set { _lbbm = value; }
            get { return _lbbm; }
        }
        public int? ParentID
        {
            set { _parentid = value; }
            get { return _parentid; }
        }
        public int? Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        #endregion Model

    }
}
