namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A division row (分部) of a unit's bills.
    /// </summary>
    public class FbSjzy : XmItem
    {
    }
}
