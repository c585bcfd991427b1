using RaldaZa.QD2013;
using System.Windows.Forms;

namespace 费用编辑.Actions
{
    /// <summary>
    /// Base for actions on an open fee view; T fixes the expansion type so FyView needs no cast.
    /// </summary>
    public abstract class FeeViewAction<T> : DocumentWorkspaceAction where T : 费用编辑.Forms.IBaseFeeFormExpansion
    {
        private T _expansion;

        /// <summary>
        /// Read-only to callers; it yields null (or default) until this class assigns _expansion.
        /// </summary>
        public T FyView
        {
            get
            {
                return this._expansion;
            }
        }
    }
}
