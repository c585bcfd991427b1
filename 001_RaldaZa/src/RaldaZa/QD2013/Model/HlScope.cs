using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One fee amount of a resource line, under its fee code.
    /// </summary>
    [Serializable]
    public class HlScopeValue
    {
        public string Key { get; set; }
        public double Value { get; set; }
    }

    /// <summary>
    /// Fee amounts of a resource line by fee code; Set adds or replaces one.
    /// </summary>
    [Serializable]
    public class HlScope : Dictionary<string, double>
    {
        public void Set(string key, double value)
        {
            this[key] = value;
        }
    }
}
