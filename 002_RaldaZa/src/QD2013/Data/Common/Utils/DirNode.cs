/*
 * Tree node for a directory, with child, parent and root links, a name, a path and its files.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 目录节点
    /// </summary>
    public class DirNode
    {
        public List<DirNode> childNodes;

        private string _name;

        private string _path;

        private DirNode _parent;

        private DirNode _root;

        private List<DirFile> _files;
    }
}
