using System;
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager
{
    /// <summary>
    /// Helpers the project manager's form calls on its controls and paths.
    /// </summary>
    public static class ProjectManagerExtensions
    {
        /// <summary>
        /// Runs the action on the control's thread (at once when already on it); nothing for a
        /// disposed control.
        /// </summary>
        public static void InvokeIfRequired<T>(this T control, Action<T> action) where T : Control
        {
            if (control == null || control.IsDisposed)
                return;
            if (control.InvokeRequired)
                control.Invoke(new Action(() => action(control)));
            else
                action(control);
        }

        /// <summary>
        /// A path of the projects folder (MyProject under the working folder); a rooted path
        /// stays as it is.
        /// </summary>
        public static string ToMapPath(this string path)
        {
            if (string.IsNullOrEmpty(path))
                return Path.Combine(Environment.CurrentDirectory, "MyProject");
            return Path.IsPathRooted(path) ? path : Path.Combine(Environment.CurrentDirectory, "MyProject", path);
        }
    }
}
