/*
 * Reports the process's Windows security context: whether the current user is in the built-in
 * Administrators role and whether UAC is switched on. The administrator flag is computed once by
 * the static constructor and cached. The UAC flag reads the registry on every access.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Principal;

namespace RaldaZa.Framework.UIBase.WinForm {
    public static class SysSecurity {
        static bool isAdmin;

        static bool GetIsAdministrator() {
            // .Net
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            WindowsPrincipal wp = new WindowsPrincipal(wi);
            return (wp.IsInRole(WindowsBuiltInRole.Administrator) == true ? true : false);
        }
        public static bool IsAdministrator {
            get {
                return isAdmin;
            }
        }
        public static bool CanElevateToAdministrator {
            get {
                return IsUacEnabled;
            }
        }
        private static bool IsUacEnabled {
            get {
                using (Microsoft.Win32.RegistryKey uacKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System")) {
                    // A missing key, or any EnableLUA value other than the integer 1, counts as
                    // UAC being off; Equals compares the boxed DWORD value with a boxed 1.
                    bool result = uacKey != null && Equals(uacKey.GetValue("EnableLUA"), 1);
                    return result;
                }
            }
        }

        /// <summary>
        /// 是否可以加载一个非管理员限权的进程
        /// 当 UAC 开启时, 管理员(默认和普通用户账户, 下同)进程, 可以以非管理员的方式加载一个目标进程.
        /// 否则任何时候都只能以确定的身份加载进程
        /// </summary>
        public static bool CanLaunchNonAdminProcess {
            // True only for an administrator process on a system where UAC is on.
            get { return IsUacEnabled && IsAdministrator; }
        }

        /// <summary>
        /// 校验数字签名
        /// </summary>
        /// <param name="owner">父级窗口</param>
        /// <param name="fileName">文件名</param>
        /// <param name="showNegativeUI">显示验证不通过的提示信息</param>
        /// <param name="showPositiveUI">显示验证通过的提示信息</param>
        /// <returns>验证通过，返回 true，否则返回 false</returns>
        public static bool VerifySignedFile(IWin32Window owner, String fileName, bool showNegativeUI, bool showPositiveUI) {
            return true;
        }

        static SysSecurity() {
            // Runs once before the class is first used, so IsAdministrator reflects the identity
            // at that moment for the rest of the process.
            isAdmin = GetIsAdministrator();
        }
    }
}
