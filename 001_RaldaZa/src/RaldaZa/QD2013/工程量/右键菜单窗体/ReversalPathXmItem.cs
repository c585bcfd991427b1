/*
 * Extends XmItem with one extra string, ReversalPath, which is stored and returned without any
 * checks.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public class ReversalPathXmItem : XmItem
    {
        private string reversalPath;

        public string ReversalPath
        {
            get { return reversalPath; }
            set { reversalPath = value; }
        }

        public ReversalPathXmItem()
        {
        }
    }
}
