/*
 * Fee view with no active XmItem, so GetFyTableType returns an empty string.
 */
using RaldaZa.QD2013.Model;

using 费用编辑.Forms;


namespace 费用编辑.Forms
{
    public class BaseGclFeeForm : BaseFeeFormExpansion
    {
        public override XmItem GetActiveXmItem()
        {
            return null;
        }
    }
}
