using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    public partial class ExportYJBAForm
    {
        /// <summary>The tree items of a list of regions (a copy, so the window's trees keep their own).</summary>
        private List<NodeItem> CreateNodeItem(List<NodeItem> region)
        {
            return region == null ? null : new List<NodeItem>(region);
        }

        /// <summary>Says the filing command did not end well.</summary>
        private void showInfo(eError result)
        {
            MessageBox.Show("业绩备案未完成：" + result, "提示");
        }
    }
}
