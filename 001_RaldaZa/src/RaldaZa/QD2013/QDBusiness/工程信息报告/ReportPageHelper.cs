/*
 * Holds a WebBrowser, an IDocumentWorkspace and an HTML buffer; ComVisible(true) makes the public
 * members visible to COM clients.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness.工程信息报告
{
    /// <summary>
    /// 报告页辅助类。
    /// </summary>
    [ComVisible(true)]
    public class ReportPageHelper
    {
        private readonly WebBrowser _webBrowser;
        private readonly IDocumentWorkspace _workspace;
        /// <summary>
        /// A StringBuilder that is not readonly, so the buffer can be replaced as well as appended
        /// to.
        /// </summary>
        private StringBuilder _html;
    }
}
