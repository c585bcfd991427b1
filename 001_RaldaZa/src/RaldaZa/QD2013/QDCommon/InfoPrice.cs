/*
 * Holds the descriptive data for one material price-information entry: region, display name, file
 * path, county, certificate number and file category (Bm). NameDate and DqIdx are read-only
 * nullable values backed by private fields. LoadFromXml and GetMatCache return the material list
 * and cache types the rest of the program works with.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 专指价格信息中的每一种材料报价信息，与InfoPrice和InfoPriceQDBase不同
    /// 这是最原始的版本 160918
    /// </summary>
    public partial class InfoPrice
    {
        private string _dq;
        private string _name;
        private string _path;
        private System.Nullable<double> _nameDate;
        private System.Nullable<int> _dqIdx;
        public string Dq
        {
            get { return _dq; }
            set { _dq = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        /// <summary>
        /// 区县
        /// </summary>
        public string County { get; set; }
        /// <summary>
        /// 证书编号
        /// </summary>
        public string CertificateNumber { get; set; }
        /// <summary>
        /// Exposes _nameDate read-only, so the value stays null unless code inside this class
        /// assigns the field.
        /// </summary>
        public double? NameDate
        {
            get { return _nameDate; }
        }
        public int? DqIdx
        {
            get { return _dqIdx; }
        }
        public List<MaterialData> LoadFromXml()
        {
            return null;
        }

        public MatCache GetMatCache()
        {
            return null;
        }

        /// <summary>
        /// 价格文件的类别（询价稿、机械台班）
        /// </summary>
        public string Bm { get; set; }
    }
}
