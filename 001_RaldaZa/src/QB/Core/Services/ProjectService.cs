using QB.Main.Modules.Domain;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;

namespace QB.Core.Services
{
    /// <summary>
    /// Shared MEF part holding the open project. RviewProService reads Project from it, so Project
    /// must be set first.
    /// </summary>
    [Export]
    [ComVisible(false)]
    public class ProjectService
    {
        private Project _project;

        public ProjectService()
        {

        }

        public Project Project
        {
            get
            {
                return this._project;
            }
            set
            {
                this._project = value;
            }
        }
    }
}
