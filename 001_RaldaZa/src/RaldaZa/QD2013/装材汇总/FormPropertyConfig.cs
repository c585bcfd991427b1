using System.Collections.Generic;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// A view's yes/no settings by form and key, kept while the program runs.
    /// </summary>
    public class FormPropertyConfig
    {
        private readonly Dictionary<string, bool> _values = new Dictionary<string, bool>();

        public bool FindeFormBool(string formName, string key, bool defaultValue)
        {
            bool value;
            return this._values.TryGetValue(formName + "/" + key, out value) ? value : defaultValue;
        }

        public void SaveFormBool(string formName, string key, bool value)
        {
            this._values[formName + "/" + key] = value;
        }
    }
}
