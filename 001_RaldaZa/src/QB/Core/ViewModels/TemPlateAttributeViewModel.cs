/*
 * Dialog view model that creates a subdirectory named FileName under path. Save rejects an empty
 * name, rejects a name already present both by testing the joined path and by scanning the
 * existing subdirectories, then creates the folder, clears FileName and closes the view. Cancel
 * only closes.
 */
using System.Runtime.InteropServices;
using QB.Core.DataModels;
using QB.Fx.Applications;
using QB.Core.Views;
using System.Windows.Input;
using System.Windows.Forms;
using System.IO;
using System.Windows;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
    [Export,ComVisible(false), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TemPlateAttributeViewModel : ViewModel<ITemPlateAttributeView>
    {
        public ICommand SaveCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public string FileName { get; set; }

        public string path { get; set; }

        public bool ShowDialog(object owner) 
        {
            return this.View.ShowDialog(owner);
        }

        public void Close() { this.View.Close();}

        private void Save()//创建新的目录
        {
            // An empty or null name only shows a message; the dialog stays open.
            if (string.IsNullOrEmpty(this.FileName))
            {
                System.Windows.MessageBox.Show("目录名不能为空。");
            }
            else
            {
                // path and FileName are joined by plain concatenation, so this test looks inside
                // path only when path ends with a separator: path "T\" and name "A" test "T\A".
                if (Directory.Exists(path + FileName))
                {
                    System.Windows.MessageBox.Show("目录已存在,请重新修改目录名！");
                    return;
                }

                DirectoryInfo dirInfo = new DirectoryInfo(path);

                // Repeats the duplicate check by name; GetDirectories throws if path does not
                // exist.
                if (LookupDirs(path) == false)
                    return;

                DirectoryInfo dir = dirInfo.CreateSubdirectory(FileName);

                // The next Save on this instance sees an empty name until one is typed again.
                this.FileName = null;

                this.View.Close();
            }

        }

        private void Cancel()
        {
            this.View.Close();
        }

        private bool LookupDirs(string path)//检查目录下是否已有同名子目录
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            DirectoryInfo[] dirs = dir.GetDirectories();//子目录（调用此方法目录含有子目录）
            if (dirs.Length > 0)
            {
                foreach (DirectoryInfo d in dirs)
                {
                    // Ordinal, case-sensitive string comparison.
                    if (this.FileName == d.Name)
                    {
                        System.Windows.MessageBox.Show("目录已存在,请重新修改目录名！");
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
