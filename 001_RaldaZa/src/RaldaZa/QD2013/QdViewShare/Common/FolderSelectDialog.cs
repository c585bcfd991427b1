/*
 * Lets the user pick a folder through the standard OpenFileDialog. It sets a custom filter, turns
 * off name and file-existence checks and prefills a placeholder file name, so OK can be pressed
 * while browsing inside a folder. ShowDialog fills an empty start directory and title with
 * defaults and strips asterisks from the start directory. It then reopens the dialog until the
 * chosen path's directory exists or the user cancels. On success FileName holds the folder path.
 * WindowWrapper presents a raw window handle as an IWin32Window so it can own the dialog.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    public class FolderSelectDialog
    {
        private System.Windows.Forms.OpenFileDialog ofd;

        public FolderSelectDialog()
        {
            InitOpenFileDialog();
        }

        /// <summary>
        /// fileName is used as the starting directory, not as a file.
        /// </summary>
        public FolderSelectDialog(string fileName, string title = "浏览文件夹")
        {
            InitOpenFileDialog();
            this.InitialDirectory = fileName;
            this.Title = title;
        }

        private void InitOpenFileDialog()
        {
            ofd = new OpenFileDialog();
            ofd.Filter = "文件夹|*.$folder";
            // With name validation and the file-existence check off, the dialog accepts the
            // placeholder name even though no such file exists. CheckPathExists still requires its
            // directory to exist.
            ofd.ValidateNames = false;
            ofd.CheckFileExists = false;
            ofd.CheckPathExists = true;
            // The placeholder lets OK succeed without the user typing a name.
            // Path.GetDirectoryName strips it off later.
            ofd.FileName = "选择";
            ofd.Title = "浏览文件夹";
        }

        public string InitialDirectory
        {
            get
            {
                return ofd.InitialDirectory;
            }
            set
            {
                ofd.InitialDirectory = value;
            }
        }

        public string Title
        {
            get
            {
                return ofd.Title;
            }
            set
            {
                ofd.Title = value;
            }
        }

        /// <summary>
        /// Read-only. After ShowDialog returns true, this holds the folder path, because ShowDialog
        /// overwrites the dialog's file name with it.
        /// </summary>
        public string FileName
        {
            get
            {
                return ofd.FileName;
            }
        }

        public bool ShowDialog()
        {
            return ShowDialog(IntPtr.Zero);
        }

        public bool ShowDialog(IntPtr hWndOwner)
        {
            bool flag = false;
            // Only an empty string triggers the fallback to the shared Documents folder.
            if (this.InitialDirectory == "")
            {
                this.ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            }
            if (this.Title == "")
            {
                this.Title = "Brower Folder";
            }
            // Asterisks are removed, for example "C:\Data\*" becomes "C:\Data\".
            this.ofd.InitialDirectory = this.ofd.InitialDirectory.Replace("*", "");
            while (flag == false)
            {
                DialogResult dr = this.ofd.ShowDialog(new WindowWrapper(hWndOwner));
                switch (dr)
                {
                    // Cancel is the only way out that returns false. Every other result goes to
                    // the default branch.
                    case DialogResult.Cancel:
                        {
                            return false;
                        }
                    default:
                        {
                            // Example: browsing in C:\Work and pressing OK with the placeholder
                            // gives "C:\Work\<placeholder>", and GetDirectoryName reduces that to
                            // "C:\Work".
                            string folder = Path.GetDirectoryName(this.ofd.FileName);
                            if (Directory.Exists(folder))
                            {
                                this.ofd.FileName = folder;
                                flag = true;
                            }
                            // If the folder does not exist, flag stays false and the loop shows
                            // the dialog again.
                            continue;
                        }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Returns exactly the handle it was given, with no check that it is a live window.
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get
            {
                return _hwnd;
            }
        }
    }
}
