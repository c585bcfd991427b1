/*
 * Supplies the sub-item view of calculation detail. When a workspace is present, it builds a
 * FbFxParam set to 工程重要子目 with FbFxKind.子目 and wraps it in a CalculateDetailView stored in View.
 * The base class then builds the control. Without a workspace, the base control is returned at
 * once and View is left as it was.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using Newtonsoft.Json.Linq;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using RaldaZa.Framework;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Plug;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.Plug
{
    /// <summary>
    /// 分部分项
    /// </summary>
    public class 分部分项 : DocumentViewExpansion
    {
        /// <summary>
        /// 生成控件
        /// </summary>
        /// <returns>自定义控件</returns>
        public override System.Windows.Forms.Control GenerateControl()
        {
            //设置相关参数
            if (Workspace == null) return base.GenerateControl();
           

            var param = new RaldaZa.QD2013.CalculateDetail.FbFxParam(DetailShowKind.工程重要子目);
            param.WorkSpace = Workspace;
            param.DetailShowKind = DetailShowKind.工程重要子目;
            param.FbFxKind = FbFxKind.子目;
            View = new RaldaZa.QD2013.CalculateDetail.CalculateDetailView(param);

            return base.GenerateControl();
        }
    }
}
