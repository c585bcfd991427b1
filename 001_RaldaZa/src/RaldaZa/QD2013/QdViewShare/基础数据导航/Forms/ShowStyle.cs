namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// How an enterprise data view is shown.
    /// </summary>
    public enum ShowStyle
    {
        Default,
        Dialog
    }
}
