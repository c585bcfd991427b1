/*
 * Helper holding a tree list view and formula summary information; its constructor sets nothing.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace
{
    public class EstimateSummaryHelper
    {
        /// <summary>
        /// 主视图
        /// </summary>
        cxTreeList TreeList;
        /// <summary>
        /// 公式汇总信息
        /// </summary>
        private DalrenorGsHzInfo hzInfo;
        /// <summary>
        /// Empty, so TreeList and hzInfo both stay null until assigned.
        /// </summary>
        public EstimateSummaryHelper()
        {

        }
    }
}
