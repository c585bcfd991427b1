/*
 * Holds the working state of the batch composite-price form: template info items, XML elements, a
 * project selector, the document workspace and a current index. It also holds a public refresh
 * flag that code outside the form can read.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.XmProperty;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.工程概况;
using RaldaZa.QD2013.工程概况.Common;
using DevExpress.XtraTreeList.Columns;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体 {
    public partial class 批量更新综合价组成窗体 : Form {
        private List<TemplateInfoItem> templateInfos;
        private IEnumerable<XElement> elements;
        private XmSelector xmsel;
        public bool IsRefresh;
        private IDocumentWorkspace workspace;
        private int currentIndex;
    }
}
