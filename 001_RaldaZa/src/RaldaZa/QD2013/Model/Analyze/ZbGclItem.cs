namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The configuration of an analysis item that stands for a quantity (工程量) of the index analysis
    /// (QdAnalzeItem.Config): whether the item is bound to elements of the project.
    /// </summary>
    public class ZbGclItem
    {
        /// <summary>Whether the item is bound to elements; an unbound one is not analysed.</summary>
        public bool IsBind { get; set; }
    }

    /// <summary>
    /// An element whose properties the analysis reads by name.
    /// </summary>
    public interface IPropertyGetter
    {
        object GetExtPropValue(string name);
    }
}
