using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An IKvFinder over a lookup function: a name is found when the function gives a value for
    /// it (not null).
    /// </summary>
    public class KvFinder : IKvFinder
    {
        public Func<string, object> KeyValueFinder { get; set; }

        public bool FindValue(string name, out object value)
        {
            value = KeyValueFinder == null ? null : KeyValueFinder(name);
            return value != null;
        }
    }
}
