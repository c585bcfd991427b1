namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The key of a fee value of an analysed element: the element, the fee table's name and the
    /// analysis item asking (a QdAnalzeItem, GetTotalValueAsFloat).
    /// </summary>
    public class FeeProKey
    {
        public FeeProKey(IAnalzeElement element, string tableName, object item)
        {
            Element = element;
            TableName = tableName;
            Item = item;
        }

        public IAnalzeElement Element { get; private set; }
        public string TableName { get; private set; }
        public object Item { get; private set; }
    }
}
