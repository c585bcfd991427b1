using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The values commands keep on a document workspace while it is open (not saved with the
    /// project); a name that was never set reads as null, false, 0 or the default given.
    /// </summary>
    public class WorkspaceRuntimeProperties
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return Get(name); }
            set { Set(name, value); }
        }

        public object Get(string name)
        {
            object value;
            return _values.TryGetValue(name, out value) ? value : null;
        }

        public void Set(string name, object value)
        {
            _values[name] = value;
        }

        public void SetObject(string name, object value)
        {
            Set(name, value);
        }

        public void SetBool(string name, bool value)
        {
            Set(name, value);
        }

        public bool GetBool(string name, bool defaultValue = false)
        {
            object value = Get(name);
            return value is bool ? (bool)value : defaultValue;
        }

        public int GetInt(string name, int defaultValue)
        {
            object value = Get(name);
            return value is int ? (int)value : defaultValue;
        }

        public string GetString(string name, string defaultValue)
        {
            return Get(name) as string ?? defaultValue;
        }

        /// <summary>
        /// The value of the name as a T (default when it is not one), or a new T when nothing is set.
        /// </summary>
        public T TryGet<T>(string name) where T : new()
        {
            object value = Get(name);
            return value == null ? new T() : value is T ? (T)value : default(T);
        }

        /// <summary>
        /// Takes the value off the workspace and returns it as a T (default when it is not one).
        /// </summary>
        public T Remove<T>(string name)
        {
            object value = Get(name);
            _values.Remove(name);
            return value is T ? (T)value : default(T);
        }
    }
}
