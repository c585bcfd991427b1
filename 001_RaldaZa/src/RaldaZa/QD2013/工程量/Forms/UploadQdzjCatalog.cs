using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.Forms
{
    public partial class 上传清单组价窗体
    {
        /// <summary>
        /// A node of the upload window's catalog: an item's 序号 (Bh), name (Mc), whether it is priced (Iscw) and
        /// the nodes under it.
        /// </summary>
        public class GcCatalog
        {
            public string Bh { get; set; }

            public string Mc { get; set; }

            public bool Iscw { get; set; }

            public List<GcCatalog> Nodes { get; } = new List<GcCatalog>();

            /// <summary>
            /// The catalog tree's node: named by Bh (the key Find looks for), showing Bh and Mc, checked when priced.
            /// </summary>
            public TreeNode ToTv()
            {
                return new TreeNode { Name = Bh, Text = Bh + "  " + Mc, Checked = Iscw };
            }
        }
    }
}
