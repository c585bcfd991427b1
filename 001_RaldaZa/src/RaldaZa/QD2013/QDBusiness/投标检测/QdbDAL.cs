using System.IO;

namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    /// <summary>
    /// 清标检查's local parameter files: the control-price factor file a setting names (its key,
    /// a path) kept beside the project under the part's own name (本地参数).
    /// </summary>
    public static class QdbDAL
    {
        /// <summary>
        /// Reads the part's local parameter file (filepath) into the keyed file; the key read is
        /// the key. Nothing is copied while no such file exists.
        /// </summary>
        public static void LoadFromFilePath(object key, string filepath, out object loadedKey)
        {
            loadedKey = key;
            string target = key as string;
            if (!string.IsNullOrEmpty(target) && File.Exists(filepath))
            {
                File.Copy(filepath, target, true);
            }
        }

        /// <summary>
        /// Keeps the keyed file as the part's local parameter file (filepath), which becomes the
        /// key saved; nothing is copied while the keyed file does not exist.
        /// </summary>
        public static void SaveAs(object key, string filepath, out object savedKey)
        {
            savedKey = filepath;
            string source = key as string;
            if (!string.IsNullOrEmpty(source) && File.Exists(source))
            {
                File.Copy(source, filepath, true);
            }
        }
    }
}
