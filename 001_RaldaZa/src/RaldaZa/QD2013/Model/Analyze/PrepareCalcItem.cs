namespace RaldaZa.QD2013.Model.Analyze
{
    public class PrepareCalcItem
    {
        public string Var { get; set; }
        public string Exp { get; set; }
    }

    /// <summary>
    /// Same Var and Exp pair plus the result, kept as object.
    /// </summary>
    public class PrepareCalcedItem : PrepareCalcItem
    {
        public object Value { get; set; }
    }
}
