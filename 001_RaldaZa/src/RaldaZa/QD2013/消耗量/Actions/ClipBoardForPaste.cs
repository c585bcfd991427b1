/*
 * Captures the clipboard text once, when the object is built, and splits it into rows and
 * tab-separated cells. Later changes to the clipboard are not picked up.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.消耗量.Actions
{
    /// <summary>
    /// 剪贴板上待粘贴的内容：其行（表格的行，以制表符分列，空行不计）与所来自的工程文件的种类
    /// </summary>
    public class ClipBoardForPaste
    {
        public ClipBoardForPaste(DocumentTreeItemType2 type, Document document)
        {
            Type = type;
            Document = document;
            string text = Clipboard.ContainsText() ? Clipboard.GetText() : "";
            // "\r\n" is listed before "\n", so Windows line ends split as one unit. Lines that are
            // only spaces are dropped, but the cells keep their spaces. For example,
            // "a\r\n\r\nb\tc" gives [["a"],["b","c"]].
            Rows = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                .Where(row => row.Trim().Length > 0)
                .Select(row => row.Split('\t'))
                .ToArray();
        }

        /// <summary>
        /// 内容所来自的工程文件的种类（粘贴到的工程的种类）
        /// </summary>
        public DocumentTreeItemType2 Type { get; private set; }

        public Document Document { get; private set; }

        /// <summary>
        /// 各行的各列
        /// </summary>
        public string[][] Rows { get; private set; }

        /// <summary>
        /// 行数
        /// </summary>
        public int Length
        {
            get { return Rows.Length; }
        }
    }
}
