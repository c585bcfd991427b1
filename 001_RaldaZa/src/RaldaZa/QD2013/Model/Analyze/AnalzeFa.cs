namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// A scheme (计算方案) of the index analysis: its name and the value it is chosen by.
    /// </summary>
    public class AnalzeFa
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
