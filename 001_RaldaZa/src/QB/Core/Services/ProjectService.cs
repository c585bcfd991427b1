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

        /// <summary>The program the service belongs to.</summary>
        public ProjectApplication Application { get; set; } = new ProjectApplication();

        /// <summary>The document open in the project.</summary>
        public QB.Model.Document CurrentDocument { get; private set; }

        /// <summary>The document becomes the open project (named by it, its root holding it as the tender's file).</summary>
        public void Open(QB.Model.Document document)
        {
            var root = new QB.Model.DocumentRoot();
            root.AddTBDocument(document);
            Project = new Project { Name = document.GCMC, FileName = document.FullFileName, DocumentRoot = root };
            CurrentDocument = document;
        }

        /// <summary>No project is open.</summary>
        public void Close()
        {
            Project = null;
            CurrentDocument = null;
        }

        /// <summary>The open document's total (提标造价 TBZJ) is the sum of its bill items.</summary>
        public void SummaryCosts()
        {
            if (CurrentDocument == null)
                return;
            string message;
            CurrentDocument.TBZJ = CurrentDocument.GetTotalPrice(out message);
        }

        /// <summary>The root's calc value ZJ (总价) is the open document's total.</summary>
        public void SummaryEvalCodes()
        {
            if (CurrentDocument != null && Project?.DocumentRoot != null)
                Project.DocumentRoot.SetCalcValue("ZJ", CurrentDocument.TBZJ);
        }

        /// <summary>The root's calc value PBZJ (评标造价) is the total less the owner-supplied materials (JGCLF).</summary>
        public void SummaryEvalCosts()
        {
            if (CurrentDocument != null && Project?.DocumentRoot != null)
                Project.DocumentRoot.SetCalcValue("PBZJ", CurrentDocument.TBZJ - CurrentDocument.JGCLF);
        }

        /// <summary>When values changed since the last summary, the totals and codes are summed again.</summary>
        public void AutoEvaluateIfNeeds()
        {
            if (Project?.DocumentRoot == null || Project.DocumentRoot.CalcChangedHash.Count == 0)
                return;
            SummaryCosts();
            SummaryEvalCodes();
            SummaryEvalCosts();
            Project.DocumentRoot.ClearCalcChangedHash();
        }

        /// <summary>Before an HTML export the totals are always summed; otherwise only when values changed.</summary>
        public void AutoCalculateIfNeeds(Phases phase)
        {
            if (phase == Phases.ExportHTML)
                SummaryCosts();
            else
                AutoEvaluateIfNeeds();
        }
    }
}
