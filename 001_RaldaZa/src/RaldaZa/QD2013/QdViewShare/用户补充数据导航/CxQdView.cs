/*
 * Shows a message box titled with the caption, with the text on one line and the file path on the
 * next.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 视图的提示
    /// </summary>
    public static class CxQdView
    {
        /// <summary>
        /// 告知文件已存好：标题、文字与文件路径
        /// </summary>
        public static void ShowSelectFileAlert(string owner, string caption, string text, string fileName)
        {
            MessageBox.Show(text + "\r\n" + fileName, caption);
        }
    }
}
