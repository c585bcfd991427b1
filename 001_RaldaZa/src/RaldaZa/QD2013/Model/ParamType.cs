namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A parameter value of a setting row (the text "True"/"False" for a switch).
    /// </summary>
    public class ParamType
    {
        public object Value { get; set; }
    }
}
