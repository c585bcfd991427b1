namespace RaldaZa.QD2013.Model.Interface
{
    /// <summary>
    /// An item of a project's bill lists, as the ranges of the pricing name it.
    /// </summary>
    public interface IXmItem
    {
        XmItemKind ItemKind { get; }

        /// <summary>The pricing found no data for the item (自主组价).</summary>
        bool SsIsZd { get; set; }

        /// <summary>The item is kept out of the pricing's 挂勾 marks.</summary>
        bool IsNoGqTag { get; set; }
    }
}
