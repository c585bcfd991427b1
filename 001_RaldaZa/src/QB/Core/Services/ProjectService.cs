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
        /// <summary>
        /// The project the reports are made for (the open one).
        /// </summary>
        public Project GetStandardProject()
        {
            return this._project;
        }

        /// <summary>
        /// The open project's bidders (none without a project).
        /// </summary>
        public System.Collections.Generic.IEnumerable<QB.Model.Bidder> GetBidders()
        {
            if (this._project == null || this._project.DocumentRoot == null)
            {
                return new QB.Model.Bidder[0];
            }
            return this._project.DocumentRoot.Bidders;
        }

        /// <summary>The open project.</summary>
        public Project CurrentProject
        {
            get { return Project; }
        }
    }
}
