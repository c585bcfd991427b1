namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A yes-or-no setting of a catalog property (GcPropList.JSGFXM); No until set.
    /// </summary>
    public enum ConfirmedStatus
    {
        No = 0,
        Yes = 1,
    }
}
