
/*
 * Names the notifications a view is sent: its lifecycle, updates, refresh, saving and size
 * changes.
 */
namespace RaldaZa.QD2013
{
  public enum ViewNotifyState
  {
    ViewInit,
    ViewActive,
    ViewUnActive,
    ViewUninit,
    UpdateActions,
    UpdateData,
    BandRationChanged,
    ForceRefresh,
    SaveData,
    TyZcDe,
    TyZcDe1,
    TyZcDe2,
    SizeChanged
  }
}
