/*
 * Placeholder expansion for copying the unit-price table: GenerateControl names it 单价表复制 and
 * returns no control.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.费用编辑.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;


namespace RaldaZa.QD2013.费用编辑.Expansions
{
    /// <summary>
    /// 提供单价表复制控件
    /// </summary>
    public class 综合单价 : XmViewExpansion
    {
        public override Control GenerateControl()
        {
            this.Name = "单价表复制";

            // Callers get null, so this expansion places no control of its own.
            return null;
        }

        public 综合单价()
        {
        }
    }
}
