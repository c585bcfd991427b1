namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Extended properties are looked up by name and answered as object, or through a ref argument
    /// by the overload below.
    /// </summary>
    public interface IAnalzeElement
    {
        string DW { get; }
        bool IsCustomAnalze { get; set; }
        string ZbGs { get; set; }
        string ZbGsMc { get; set; }
        string LJSD { get; set; }
        bool Verified { get; set; }
        double TZXS { get; set; }
        string ExpTzxs { get; set; }
        double GetJe();
        double GetHjYl();
        object GetExtPropValue(string name);
        /// <summary>
        /// ref makes the caller assign value before the call, even when only the bool result is
        /// wanted.
        /// </summary>
        bool GetExtPropValue(string name, ref object value);
        AnalzeElementType GetAnalzeElementType();

        bool GetExtPropYlValue(string name, ref object ret);

        bool CanGs { get; set; }

        /// <summary>
        /// The runtime type of the element, by which filters match elements.
        /// </summary>
        System.Type ElementType { get; }
    }
}
