using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The analysis library entry (算量库) an element was set from (Element.GetService2): its analysis type.
    /// </summary>
    public class Gslibrary
    {
        public AnalzeElementType Type { get; set; }

        /// <summary>
        /// The value read from the entry; the default when the entry holds no type.
        /// </summary>
        public T GetData<T>(Func<Gslibrary, T> get, Func<T> defaultValue)
        {
            return (int)Type == 0 ? defaultValue() : get(this);
        }
    }
}
