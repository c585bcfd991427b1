using System.ComponentModel.Composition;
using System.Runtime.InteropServices;

namespace QB.Core.Services
{
    /// <summary>
    /// MEF export; importers share one instance, so a UseRate set in one place is seen everywhere.
    /// </summary>
    [Export]
    [ComVisible(false)]
    public class NonCompeteFeeOptions
    {
        private bool useRate;

        public NonCompeteFeeOptions()
        {
        }

        public bool UseRate { get => this.useRate;
            set => this.useRate = value; }
    }
}
