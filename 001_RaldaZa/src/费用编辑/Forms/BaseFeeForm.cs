/*
 * Fee view on BaseFeeFormExpansion whose tree-list refresh override does nothing.
 */
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using System.Windows.Forms;
using RaldaZa.QD2013.费用编辑.Forms.Shared;

namespace 费用编辑.Forms
{
    public class BaseFeeForm : BaseFeeFormExpansion
    {

        public override void ReFrRefreshTreeList()
        {
          
        }
    }
}
