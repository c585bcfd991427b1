/*
 * Asks the user for a file to read or write through the standard file dialogs, handing back the
 * chosen path as an out value; on cancel it returns false with a null path.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工作区的文件操作：以文件对话框选取要读入或写出的文件
    /// </summary>
    public class WorkspaceFileOperation
    {
        public WorkspaceFileOperation(IWin32Window owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// 所属的工作区窗口
        /// </summary>
        public IWin32Window Owner { get; private set; }

        /// <summary>
        /// 选一个要读入的文件（filter 为对话框的过滤串）；取消时为 false
        /// </summary>
        public bool LoadFile(string filter, out string path)
        {
            using (var dialog = new OpenFileDialog { Filter = filter, CheckFileExists = true })
            {
                // Any result but OK, such as Cancel or closing the dialog, gives a null path.
                path = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
            return path != null;
        }

        /// <summary>
        /// 选一个要写出的文件（fileName 为默认名）；取消时为 false
        /// </summary>
        public bool SaveFile(string filter, string fileName, out string path)
        {
            // A null default name is passed to the dialog as empty text.
            using (var dialog = new SaveFileDialog { Filter = filter, FileName = fileName ?? "" })
            {
                path = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
            return path != null;
        }
    }
}
