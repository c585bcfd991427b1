namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The names the fee adjustment's pages go by.
    /// </summary>
    public static class WorkspaceFactory
    {
        public const string AdjustQdViewType = "清单核对";
    }
}
