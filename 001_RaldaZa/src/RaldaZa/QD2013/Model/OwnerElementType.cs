namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What kind of owner a list's items serve.
    /// </summary>
    public enum OwnerElementType
    {
        /// <summary>计算基数: the items are bases of fee calculations</summary>
        计算基数,
    }
}
