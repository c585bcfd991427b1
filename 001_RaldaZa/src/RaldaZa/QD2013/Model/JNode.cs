/*
 * Tree node whose children sit in a list that starts empty and can be replaced whole through
 * Nodes.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class JNode
    {
        public JNode()
        {
        }

        private List<JNode> nodes =new List<JNode>();

        /// <summary>
        /// 子节点
        /// </summary>
        public List<JNode> Nodes
        {
            get { return nodes; }
            set { nodes = value; }
        }
    }
}
