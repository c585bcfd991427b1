/*
 * Checks through a named mutex whether a file path is already held elsewhere, and tells the user
 * when it is.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace
{
    public static class RunTest
    {
        public static void Test(string[] args)
        {
            var processs = System.Diagnostics.Process.GetProcesses();
            foreach (var process in processs)
            {
            }
            return;
        }
    }

    public class MutexUtils
    {
        public static System.Threading.Mutex Mutex = null;

        public static bool IsOpened(string path)
        {
            //利用互斥体打开
            var created = false;
            // Backslashes become '/' in the name, because Windows reads a backslash in a mutex
            // name as a namespace separator.
            Mutex = new System.Threading.Mutex(false, path.Replace('\\', '/'));

            try
            {
                // A zero timeout tries once without waiting, and an abandoned mutex still gives
                // ownership to this thread. The method returns true only when ownership was not
                // obtained.
                created = Mutex.WaitOne(TimeSpan.Zero, true);
            }


            catch (System.Threading.AbandonedMutexException)
            {
                created = true;
            }

            bool result;

            if (!created)
            {
                MessageBox.Show("该文件已被其它进程或用户占用。" + Environment.NewLine + "路径：" + path);
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }
    }
}
