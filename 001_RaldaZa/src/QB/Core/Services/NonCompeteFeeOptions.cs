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

        /// <summary>Runs the evaluation steps one by one (procedures, summaries, evaluation) instead of on demand.</summary>
        public bool EnableCBSXZJBH { get; set; }

        public ProjectTypes ProjectType { get; set; }

        public bool UseRate { get => this.useRate;
            set => this.useRate = value; }
    }
}
