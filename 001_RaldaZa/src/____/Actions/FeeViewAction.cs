using RaldaZa.QD2013;
using System.Windows.Forms;

namespace 费用编辑.Actions
{
    /// <summary>
    /// Base for actions on an open fee view; T fixes the expansion type so FyView needs no cast.
    /// </summary>
    public abstract class FeeViewAction<T> : DocumentViewExpansionAction<T> where T : 费用编辑.Forms.IBaseFeeFormExpansion
    {
        /// <summary>
        /// The fee view the action works on (its View).
        /// </summary>
        public T FyView
        {
            get
            {
                return this.View;
            }
        }
    }
}
