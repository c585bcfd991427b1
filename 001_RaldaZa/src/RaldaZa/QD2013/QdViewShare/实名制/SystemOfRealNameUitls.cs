/*
 * Gates real-name checks. A static counter lets callers nest LockCheck and UnLockCheck pairs, and
 * IsLockCheck is true while any lock is open. Both checks look for the file
 * StartupPath\Mzsm\<ComputerKey>.mzsm and show 检查投标硬件信息窗体 when a problem is found.
 */
using System.IO;
using System.Windows.Forms;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.QdViewShare.实名制 {
    public static class SystemOfRealNameUitls {
        /// <summary>
        /// Lock depth. UnLockCheck clamps it at zero, so extra unlocks never leave it negative.
        /// </summary>
        static int _checking = 0;

        public static void LockCheck() {
            _checking++;
        }

        public static void UnLockCheck() {
            _checking--;
            if (_checking < 0) _checking = 0;
        }

        public static bool IsLockCheck {
            get { return _checking > 0; }
        }

        /// <summary>
        /// Returns true only when RealNameUtil.CheckIsTradePc reports an error for the .mzsm file
        /// and the user closes the dialog with OK. No error gives false.
        /// </summary>
        public static bool CheckPcRyjError(IWin32Window owner) {
            string file = Application.StartupPath + @"\Mzsm" + "\\" + TrainApplication.Current.SystemInfo.ComputerKey +
                          ".mzsm";
            var ret = RealNameUtil.CheckIsTradePc(file);
            if (ret != null) {
                CheckRet checkRet = new CheckRet();
                checkRet.AddError(ret);

                using (检查投标硬件信息窗体 ck = new 检查投标硬件信息窗体()) {
                    ck.CRet = checkRet;
                    ck.Init("dass");
                    if (ck.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK) {
                        return true;
                    }
                    return false;

                }
            }
            return false;
        }

        /// <summary>
        /// If the .mzsm file exists, an empty CheckRet comes back at once. Otherwise a failing
        /// RealNameUtil.Check opens the dialog: OK returns the dialog's CRet, and any other close
        /// returns null.
        /// </summary>
        public static CheckRet Check(IWin32Window owner, bool showCloseProject) {
            if (File.Exists(Application.StartupPath + @"\Mzsm" + "\\" +
                            TrainApplication.Current.SystemInfo.ComputerKey + ".mzsm")) {
                CheckRet ret = new CheckRet();
                return ret;//通过免证书
            }
            var checkret = RealNameUtil.Check();
           

            if (checkret.IsOk == false ) {
                using (检查投标硬件信息窗体 ck = new 检查投标硬件信息窗体()) {
                    ck.CRet = checkret;
                    ck.Init("dass");
                    if (ck.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK) {
                        return ck.CRet;
                    }
                    return null;

                }
            }
            return checkret;
        }
    }
}
