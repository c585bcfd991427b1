/*
 * Describes one file found in a directory by its name, full name, extension and size; DirNode
 * keeps these in its Files list, one per file directly in that directory.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 目录下的文件。
    /// </summary>
    public class DirFile
    {
        private string _Name;

        /// <summary>
        /// 文件名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _FullName;

        /// <summary>
        /// 文件完整名
        /// </summary>
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        private string _Ext;

        /// <summary>
        /// 文件后缀名
        /// </summary>
        public string Ext
        {
            get { return _Ext; }
            set { _Ext = value; }
        }

        /// <summary>
        /// A long holds sizes beyond the roughly 2 GB limit of an int.
        /// </summary>
        private long _Length;

        /// <summary>
        /// 文件大小
        /// </summary>
        public long Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
    }

}
