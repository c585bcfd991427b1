/*
 * Wraps MsgWnd dialogs in static helpers that return the user's choice as an int, string, enum or
 * DialogResult. Helpers without an owner parameter get one from GetActiveTopForm. The others pass
 * the caller's owner through unchanged. Paired helpers, such as ShowBzToShInGcgk with
 * ShowShToBzInGcgk and BzToKzjInGcgk with KzjToBzInGcgk, call the same MsgWnd method and differ
 * only in the boolean they pass.
 */
using RaldaZa.Framework.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using System.Windows;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    public static  class GoldWindow
    {
        /// <summary>
        /// Picks the owner window for dialogs that take none from the caller.
        /// </summary>
        private static IWin32Window GetActiveTopForm()
        {
            var form = DevExpress.Utils.FormsHelper.GetActiveTopForm();
            // When the topmost active form is a DevExpress XtraForm, its Owner is used, which may
            // be null. Otherwise the WinForms active form is used, also possibly null.
            if (form is DevExpress.XtraEditors.XtraForm)
                return (form as DevExpress.XtraEditors.XtraForm).Owner;
            else
                return Form.ActiveForm;
        }

        public static int ShowDjChangeOpr(string changedinfo)
        {
            return MsgWnd.ShowChangedOpt(GetActiveTopForm(), changedinfo);
        }
        public static int ShowSqChangeOpr(bool isShow)
        {
            return MsgWnd.ShowSqChangeOpr(GetActiveTopForm(), isShow);
        }
        public static int ShowKzjChangeOpr(bool isShow)
        {
            return MsgWnd.ShowKzjChangeOpr(GetActiveTopForm(), isShow);
        }
        public static int ShowXhlLbChangeOpr(IWin32Window owner)
        {
            return MsgWnd.ShowXhlLbChangeOpr(owner);
        }
        public static int ShowBzToShInGcgk()
        {
            // true selects the Bz-to-Sh direction; ShowShToBzInGcgk passes false to the same call.
            return MsgWnd.ShowBzShToInGcgk(GetActiveTopForm(), true);
        }
        public static int ShowShToBzInGcgk()
        {
            return MsgWnd.ShowBzShToInGcgk(GetActiveTopForm(),false);
        }
        public static int BzToKzjInGcgk()
        {
            // true selects the Bz-to-Kzj direction; KzjToBzInGcgk passes false.
            return MsgWnd.BzKzjToInGcgk(GetActiveTopForm(),true);
        }
        public static int KzjToBzInGcgk()
        {
            return MsgWnd.BzKzjToInGcgk(GetActiveTopForm(), false);
        }
        public static int ShowAdjustMode()
        {
            return MsgWnd.ShowAdjustMode(GetActiveTopForm());
        }
        /// <summary>
        /// autoAqwmsgf defaults to false and is handed on as is.
        /// </summary>
        public static int ShowLockMode(IWin32Window owner,bool autoAqwmsgf = false)
        {
            return MsgWnd.ShowLockMode(owner, autoAqwmsgf);
        }
        public static int CheckLockMode(IWin32Window owner,string mode)
        {
            return MsgWnd.CheckLockMode(owner, mode);
        }
        

        /// <summary>
        /// isShowCancel is forwarded to MsgWnd, which returns the chosen value as a string.
        /// </summary>
        public static string SelectZTbMs(IWin32Window owner, bool isShowCancel)
        {
            return MsgWnd.SelectZTbMs(owner, isShowCancel);
        } 
        public static int ShowClearZcMode()
        {
            // Unlike its neighbours, this call is given no owner window at all.
            return MsgWnd.ShowClearZcMode();
        }
        public static int ShowZzDzCatCheck(IWin32Window owner,bool noContinue = false)
        {
            return MsgWnd.SelectZzDzMode(owner,noContinue);
        }
        public static int SaveJzzj(IWin32Window owner)
        {
            return MsgWnd.ShowSaveJzzj(owner);
        }
        /// <summary>
        /// The possible results of ShowRyjError. 无 comes first, so it is the enum's default value
        /// 0.
        /// </summary>
        public enum ShowRyjErrorRet
        {
            无,不存盘退出,重新检测,切换到非投标报价模式
        }
        public static ShowRyjErrorRet ShowRyjError(IWin32Window owner,string msg, bool showCloseProject)
        {
            return MsgWnd.ShowRyjError(owner, msg, showCloseProject);
        }
        public static DialogResult ShowDirExistCover(IWin32Window owner,string name)
        {
            return MsgWnd.ShowDirExistCover(owner, name);
        }
        public static DialogResult ShowMessage(IWin32Window owner, string msg, string caption,
            string title = "提示信息",
           eSysIcons icon = eSysIcons.Information)
        {
            // Shows msg with title as the box caption through XtraMessageBox. Only owner, msg and
            // title reach the call.
            return DevExpress.XtraEditors.XtraMessageBox.Show(owner, msg, title);
        }
        public static bool ShowIsSkipErrorMessage(IWin32Window owner, string msg, string caption,
            string title = "提示信息", bool ShowCancelButton = true, bool canIgnore = true,
           eSysIcons icon = eSysIcons.Information)
        {
            // Every argument, defaults included, goes to MsgWnd in the same order.
            return MsgWnd.ShowIsSkipErrorMessage(owner,  msg,  caption,
             title, ShowCancelButton, canIgnore,
          icon);
        }
        public static int ShowCommandMessage(IWin32Window owner, string msg, string caption, string CommandButtons,
        string title = "提示信息", bool ShowCancelButton = true,
        eSysIcons icon = eSysIcons.Information)
        {
            // CommandButtons is passed as a single string, and the int result comes straight from
            // MsgWnd.
            return MsgWnd.ShowCommandMessage(owner, msg, caption, CommandButtons, 
             title, ShowCancelButton,
          icon);
        }

      
    }
}
