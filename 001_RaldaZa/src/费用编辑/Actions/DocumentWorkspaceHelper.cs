using RaldaZa.QD2013.Model;
using 费用编辑.Forms;

namespace 费用编辑.Actions
{
    /// <summary>
    /// Finds the fee data a fee command works on.
    /// </summary>
    public static class DocumentWorkspaceHelper
    {
        /// <summary>
        /// The fee table the fee view shows; null when there is no view or it shows none.
        /// </summary>
        public static FyTable GetDataCenterOrFeeDataSet(IBaseFeeFormExpansion feeView)
        {
            return feeView == null ? null : feeView.FyTable;
        }
    }
}
