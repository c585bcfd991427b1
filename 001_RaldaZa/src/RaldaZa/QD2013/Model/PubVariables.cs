namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Values the program's parts share.
    /// </summary>
    public static class PubVariables
    {
        /// <summary>The type of the lists of provisional sums of the contract (合同暂估).</summary>
        public const XmListType XmListType_HtZanGu = XmListType.HtZanGu;
    }
}
