/*
 * Asks for a .data file name and writes the content there as UTF-8, the encoding LoadFile reads.
 * It returns the chosen path, or null on cancel.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 存文件：询问文件名后写入文字，结果为所存的路径（取消为空）
    /// </summary>
    public static class SaveFile
    {
        public static string SaveAsFiles(string content, MimeType type)
        {
            using (var dialog = new SaveFileDialog { Filter = "数据文件|*.data", DefaultExt = "data" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return null;
                // An existing file at that path is overwritten.
                File.WriteAllText(dialog.FileName, content, Encoding.UTF8);
                return dialog.FileName;
            }
        }
    }
}
