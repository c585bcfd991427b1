/*
 * Base form for conversion screens that finds a ration's project item through a document; derived
 * forms override GetDocumentForDekw, whose base version returns null, and GetXmItemInfoFromData
 * passes that document on to RationData.GetXmItem.
 */
using System.Windows.Forms;
using RaldaZa.UIControl;
using DevExpress.XtraTab;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 换算界面的基类窗体
    /// </summary>
    public class BaseHsForm : Form
    {
        /// <summary>
        /// 获取操作的文档
        /// </summary>
        /// <returns></returns>
        protected virtual Document GetDocumentForDekw()
        {
            return null;
        }

        /// <summary>
        /// 从rationData中获取正确的工程项目信息
        /// </summary>
        /// <returns>返回工程项目信息</returns>
        public XmItem GetXmItemInfoFromData(RationData rationData)
        {
            return rationData.GetXmItem(this.GetDocumentForDekw());
        }
    }
}
