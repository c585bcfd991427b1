using System;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// One saved historical project entry. Property names are the JSON keys in the config file, so
    /// renaming one stops existing files from loading that value.
    /// </summary>
    public class GcDataSearchItem
    {
        private string _id;
        private string _name;
        private string _fileName;
        private string _srcFileName;
        private bool _enable;
        private string _remark;
        private string _hashCode;
        private bool _isImported;
        private bool _builedIndex;

        public string Id { get { return _id; } set { _id = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string FileName { get { return _fileName; } set { _fileName = value; } }
        public string SrcFileName { get { return _srcFileName; } set { _srcFileName = value; } }
        public bool Enable { get { return _enable; } set { _enable = value; } }
        public string Remark { get { return _remark; } set { _remark = value; } }
        public string HashCode { get { return _hashCode; } set { _hashCode = value; } }
        public bool IsImported { get { return _isImported; } set { _isImported = value; } }
        public bool BuiledIndex { get { return _builedIndex; } set { _builedIndex = value; } }
    }
}
