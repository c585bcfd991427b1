namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Who made a line (HLItem.YsfRemark): sys the program (an automatic conversion), user the user.
    /// </summary>
    public enum HLItemTy
    {
        sys,
        user
    }
}
