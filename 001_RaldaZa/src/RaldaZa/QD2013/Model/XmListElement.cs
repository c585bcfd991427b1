namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An element of a bill list of one kind (ElementXmListTypeFilter): its list number and list type.
    /// </summary>
    public interface XmListElement
    {
        int Xmno { get; }
        XmListType XmListType { get; }
    }
}
