/*
 * Static holder of one Mutex shared by the whole program; it is null until assigned.
 */
using System.Threading;
using System.Windows.Forms;
using RaldaZa.Framework.Core.Log;

namespace RaldaZa.QD2013.WorkSpace
{
    public class MutexUtils
    {
        /// <summary>
        /// 只允许启动一次,尽量全局使用
        /// </summary>
        public static Mutex Mutex;
    }
}
