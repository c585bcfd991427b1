namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// Where an inserted fee-tree row comes from (CrId, DataSource of the rows QtxmXxMb adds).
    /// </summary>
    public enum RationSource
    {
        /// <summary>录入</summary>
        Input = 0,
        /// <summary>本模板自带</summary>
        EmbeddedOwn = 1,
        /// <summary>另一模板带入</summary>
        AnotherMbOwn = 2,
        /// <summary>费用插件</summary>
        FeePlugin = 3
    }
}
