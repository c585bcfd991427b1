/*
 * Supplies the technical-measures view and reports a fixed name in place of the base one. With a
 * workspace, it configures a FbFxParam for JscsZjb with FbFxKind.措施 and stores a
 * CalculateDetailView over it in View. The base class then builds the control.
 */
using RaldaZa.Framework;
using RaldaZa.QD2013.Plug;
using RaldaZa.QD2013.CalculateDetail;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Plug
{
    /// <summary>
    /// 工程量的文档视图扩展
    /// </summary>
    public class 技术措施 : DocumentViewExpansion
    {
        /// <summary>
        /// 生成控件
        /// </summary>
        /// <returns>自定义控件</returns>
        public override System.Windows.Forms.Control GenerateControl()
        {
            //设置相关参数

            var param = new RaldaZa.QD2013.CalculateDetail.FbFxParam(DetailShowKind.JscsZjb);

            // The parameter object is already built at this point; with no workspace it is dropped
            // and View stays as it was.
            if (Workspace == null) return base.GenerateControl();
            param.WorkSpace = Workspace;
            param.DetailShowKind = DetailShowKind.JscsZjb;
            param.FbFxKind = FbFxKind.措施;
            View = new RaldaZa.QD2013.CalculateDetail.CalculateDetailView(param);

            return base.GenerateControl();
        }
         

        public override string GetName()
        {
            return "tabTechnologyArrangementConventionial";
        }
    }
}
