/*
 * Asks for a .data file and reads its UTF-8 text as a JSON list of T. Cancelling the dialog gives
 * an empty list, never null.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 读文件：询问文件名后把其中的 JSON 读成对象表（取消为空表）
    /// </summary>
    public class LoadFile
    {
        public System.Collections.Generic.List<T> GetFefresh<T>()
        {
            using (var dialog = new OpenFileDialog { Filter = "数据文件|*.data" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return new System.Collections.Generic.List<T>();
                // A file holding JSON null also yields an empty list. JSON that is not valid makes
                // DeserializeObject throw.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<T>>(File.ReadAllText(dialog.FileName, Encoding.UTF8))
                    ?? new System.Collections.Generic.List<T>();
            }
        }
    }
}
