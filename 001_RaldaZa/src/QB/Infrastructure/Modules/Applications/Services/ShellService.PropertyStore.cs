using System.Collections.Generic;

namespace QB.Infrastructure.Modules.Applications.Services
{
    /// <summary>
    /// The property store of ShellService: each shell value is kept under its property key, and
    /// writing one raises PropertyChanged for that property.
    /// </summary>
    public partial class ShellService
    {
        private const string StartViewProperty = "StartView";
        private const string ContentViewProperty = "ContentView";
        private const string ProjectNameProperty = "ProjectName";
        private const string CreatedProperty = "Created";
        private const string ToolBarCommandsProperty = "ToolBarCommands";

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// The value stored under the key; null while none is stored.
        /// </summary>
        private object this[string key]
        {
            get
            {
                object value;
                return _values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                _values[key] = value;
                RaisePropertyChanged(key);
            }
        }
    }
}
