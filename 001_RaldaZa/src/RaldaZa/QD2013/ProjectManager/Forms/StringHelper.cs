using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager
{
    /// <summary>
    /// Folder and id helpers of the project manager.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>Creates the folder when it is missing.</summary>
        public static void MakeDir(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>Moves a folder; nothing when it is missing or the target is taken.</summary>
        public static void MoveDirectory(string oldDir, string newDir)
        {
            if (Directory.Exists(oldDir) && !Directory.Exists(newDir) && oldDir != newDir)
                Directory.Move(oldDir, newDir);
        }

        /// <summary>
        /// Renames the folder of a tree node: its row in the folder database (the node's Tag is
        /// its id) and its disk folder (its tree path under the projects folder), the entries
        /// under it pointed at the new folder; nothing when the edit was cancelled.
        /// </summary>
        public static void RenameDirectory(NodeLabelEditEventArgs e, TreeNode node)
        {
            if (e == null || node == null || string.IsNullOrWhiteSpace(e.Label) || e.Label == node.Text)
                return;
            string oldDir = node.FullPath.ToMapPath();
            string newDir = Path.Combine(Path.GetDirectoryName(oldDir), e.Label);
            MoveDirectory(oldDir, newDir);
            int id;
            if (node.Tag != null && int.TryParse(node.Tag.ToString(), out id))
                Forms.ProjectDirBll.RenameFolder(id, e.Label, oldDir, newDir);
        }

        /// <summary>The ids as the entity updates take them (comma-separated).</summary>
        public static string ToMultString(params int[] ids)
        {
            return string.Join(",", ids);
        }
    }
}
