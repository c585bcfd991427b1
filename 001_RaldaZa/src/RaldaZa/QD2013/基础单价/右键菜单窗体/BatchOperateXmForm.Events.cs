using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体 {
    partial class BatchOperateXmForm {

    }
}
