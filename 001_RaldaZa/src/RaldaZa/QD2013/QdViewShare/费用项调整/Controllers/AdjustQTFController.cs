using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using System.ServiceModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// Controller for the other-fee view. Both result hooks are overridden with empty bodies, so
    /// calling them on this controller changes nothing.
    /// </summary>
    public class AdjustQTFController : AdjustQTFMethods
    {


        /// <summary>
        /// 允许获取成绩.
        /// </summary>
        /// <param name="_allowGetResults"></param>
        public override void AllowGetResults(bool _allowGetResults)
        {

        }


        /// <summary>
        /// 获取成绩
        /// </summary>
        public override void GetResults()
        {

        }


        /// <summary>
        /// The controller of the other-fee page; onPresenterCreated is told of the workspace's presenter when one is made.
        /// </summary>
        public AdjustQTFController(IDocumentWorkspace workspace, System.Action<DocumentWorkspacePresenter> onPresenterCreated)
            : base(workspace)
        {
            if (onPresenterCreated != null)
                onPresenterCreated(new DocumentWorkspacePresenter(workspace));
        }
    }
}
