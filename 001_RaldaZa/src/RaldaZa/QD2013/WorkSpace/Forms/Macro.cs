namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The nesting level of a calculation step: 0 when no step is under way.
    /// </summary>
    public class Macro
    {
        public int Level { get; set; }
    }
}
