/*
 * Contract for a host that owns a popup control and can close after a check.
 */
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace
{
    public interface IPopupHost
    {
        void ExitWithCheck();
        PopupContainerControl GetPopControl();
    }
}
