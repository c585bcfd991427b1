/*
 * Check calls CommonParam.InitLZInfo and then blocks the calling thread for two seconds; on the UI
 * thread, the window does not respond during that time.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.Framework;
using RaldaZa.Framework.Modality;
using RaldaZa.Framework.AppManager;
using RaldaZa.Framework.AppManager.Security;
using RaldaZa.QD2013.费用编辑.Actions.Derived_Actions;

namespace RaldaZa.QD2013
{
    public static class DemoCheck
    {
        public static void Check()
        {
            Framework.AppManager.Enterprice.CommonParam.InitLZInfo();

            //总线程堵塞时间
            Thread.Sleep(TimeSpan.FromSeconds(2));
        }

    }

}
