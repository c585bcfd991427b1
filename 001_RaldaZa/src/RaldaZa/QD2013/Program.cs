using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            AppStart.Init(Console.WriteLine);
            AppStart.Start();
            Application.Run(Global.AppWorkspace);
        }
    }
}
