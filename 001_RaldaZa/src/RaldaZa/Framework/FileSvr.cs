/*
 * Lets the user pick a folder and returns the full paths it contains, either one level or the
 * whole tree. ChineseConvert.GetFullPinYin returns its input unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.Framework
{
    /// <summary>
    /// 文件选择
    /// </summary>
    public static class FileSvr
    {
        /// <summary>
        /// 选择一个文件夹（提示为 description），得到其中的文件与子文件夹（includeSubFolders 时含各级子文件夹中的）；
        /// 取消时为 null
        /// </summary>
        public static List<string> EasySelectFilesDlg(string title, string description, bool includeSubFolders, bool showNewFolderButton)
        {
            // If no description is given, the title is shown in its place, since
            // FolderBrowserDialog has only a Description text.
            using (var dialog = new FolderBrowserDialog { Description = string.IsNullOrEmpty(description) ? title : description, ShowNewFolderButton = showNewFolderButton })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return null;
                var option = includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                // Subfolders are listed before files, all as full paths; with AllDirectories, a
                // subfolder that cannot be accessed makes the whole call throw.
                return Directory.GetDirectories(dialog.SelectedPath, "*", option)
                    .Concat(Directory.GetFiles(dialog.SelectedPath, "*", option))
                    .ToList();
            }
        }

        /// <summary>
        /// 汉字转拼音
        /// </summary>
        public static class ChineseConvert
        {
            /// <summary>
            /// 文字的全拼。这里没有拼音表，文字照原样得到（路径之间照原样比较）
            /// </summary>
            public static string GetFullPinYin(string text)
            {
                // The input comes back unchanged; null stays null.
                return text;
            }
        }
    }
}
