namespace RaldaZa.QD2013.Model.Analyze
{
    public class PrepareCalcItem
    {
        public string Var { get; set; }
        public string Exp { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public string Caption { get; set; }
        public string ID { get; set; }
        public string Key { get; set; }
        public string MatchField { get; set; }
        public string SetGroup { get; set; }
        public string Value { get; set; }
        public string ZYLB { get; set; }
    }

    /// <summary>
    /// Same Var and Exp pair plus the result, kept as object.
    /// </summary>
    public class PrepareCalcedItem : PrepareCalcItem
    {
        public object Value { get; set; }
        public bool IsNext { get; set; }
        public string Name { get; set; }
        public string PreExp { get; set; }
    }
}
