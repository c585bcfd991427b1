using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Document;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Math;
using RaldaZa.QD2013.Common.Utility;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Common.PriceFile;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.BusinnessHelper;
using RaldaZa.QD2013.Cx.ServiceFactory;
using RaldaZa.QD2013.Cx.ServiceFactory.Models.Request;
using RaldaZa.QD2013.QDBusiness.Enum;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// Holds the main tree and the formula summary it works on.
    /// </summary>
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
        /// Leaves TreeList and hzInfo null, so both must be set before any member that reads them
        /// is used.
        /// </summary>
        public EstimateSummaryHelper()
        {

        }
    }
}
