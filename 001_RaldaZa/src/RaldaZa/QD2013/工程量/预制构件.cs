using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

using RaldaZa.Framework.Common;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.基础单价;
using DevExpress.Spreadsheet;

namespace RaldaZa.QD2013.工程量 {
    /// <summary>
    /// 此处对预制构件独立进行处理。
    /// </summary>
    public class 预制构件 : DocumentViewExpansion{       
        /// <summary>
        /// Single instance kept so only one copy of this expansion's state exists.
        /// </summary>
        static 预制构件 instance;

        /// <summary>
        /// 预制构件设置: each generated control is a new 预制构件设置窗体.
        /// </summary>
        public override System.Windows.Forms.Control GenerateControl()
        {
            return new RaldaZa.QD2013.工程量.Forms.预制构件设置窗体();
        }
    }
}
