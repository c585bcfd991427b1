/*
 * Builds an in-memory directory tree: each node has a name, a full path, its own files and child
 * nodes, plus links up to its parent and to the tree root. These links are plain settable
 * properties, so whoever builds the tree must set Parent, Root and childNodes consistently;
 * nothing here keeps them in step.
 */
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 目录节点信息。自己的数据结点。
    /// </summary>
    public class DirNode
    {
        /// <summary>
        /// Starts as an empty list, unlike Files, which stays null until assigned.
        /// </summary>
        public List<DirNode> childNodes =new List<DirNode>();

        #region 属性

        private string _Name;

        /// <summary>
        /// 目录名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Path;

        /// <summary>
        /// 目录完全路径
        /// </summary>
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        private DirNode _Parent;

        /// <summary>
        /// 父目录
        /// </summary>
        public DirNode Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        private DirNode _Root;

        /// <summary>
        /// 根目录
        /// 存储这个属性是为了增加搜索的效率。
        /// </summary>
        public DirNode Root
        {
            get { return _Root; }
            set { _Root = value; }
        }

        private List<DirFile> _Files;

        /// <summary>
        /// 当前目录下的文件（不包含子目录下的文件）。
        /// </summary>
        public List<DirFile> Files
        {
            get { return _Files; }
            set { _Files = value; }
        }

        #endregion
    }

}
