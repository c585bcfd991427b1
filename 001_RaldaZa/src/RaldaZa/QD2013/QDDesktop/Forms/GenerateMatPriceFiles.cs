using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDDesktop.Forms
{
    /// <summary>
    /// 生成材料价格文件: the price files chosen by the user are copied into the material price file folder.
    /// </summary>
    public class GenerateMatPriceFiles
    {
        /// <summary>
        /// The folder of the material price files, beside the program.
        /// </summary>
        private static string PriceFilesDirectory
        {
            get { return Path.Combine(Application.StartupPath, "MatPriceFiles"); }
        }

        public void SelectPriceFilesForm()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "选择材料价格文件";
                dialog.Multiselect = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                Directory.CreateDirectory(PriceFilesDirectory);
                foreach (string fileName in dialog.FileNames)
                {
                    File.Copy(fileName, Path.Combine(PriceFilesDirectory, Path.GetFileName(fileName)), true);
                }
                MessageBox.Show("已生成 " + dialog.FileNames.Length + " 个材料价格文件。", "生成材料价格文件");
            }
        }
    }
}
