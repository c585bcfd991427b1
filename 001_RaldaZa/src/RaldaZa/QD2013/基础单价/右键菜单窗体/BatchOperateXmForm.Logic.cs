/*
 * Declares the batch-operation action kinds and the form's working state: project selector,
 * workspace, chosen item, source and target item lists, a rate and a busy flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraTreeList.Columns;

using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.Excel.Core;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体 {
    /// <summary>
    /// The explicit values 0 and 1 keep each action's numeric code fixed if members are reordered.
    /// </summary>
    public enum ActionName {
        DemcConvertToQdtz = 0,
        QdtzConvertToDemc = 1,
    }

    public partial class BatchOperateXmForm : Form {
        XmSelector xmsel;
        IDocumentWorkspace workspace;
        public XmItem SelectItem;
        List<XmItem> sourceItems;
        List<XmItem> targetItems;
        float rate;
        bool isProcessing;
    }
}
