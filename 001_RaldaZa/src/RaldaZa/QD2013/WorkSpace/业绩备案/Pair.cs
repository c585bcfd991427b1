namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// A property value cell of the performance-filing export window's property tree: the text
    /// kept for one property name.
    /// </summary>
    public class Pair
    {
        public string Value { get; set; }
    }
}
