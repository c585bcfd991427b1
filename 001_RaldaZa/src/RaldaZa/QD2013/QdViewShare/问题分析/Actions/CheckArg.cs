namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Model;

    /// <summary>
    /// Input to each CheckAndCrate: the document to scan and the workspace given to any error it
    /// creates.
    /// </summary>
    public class CheckArg
    {
        public IDocumentWorkspace Workspace { get; set; }

        public Document Document { get; set; }

        /// <summary>The check's name, its row text (Static), its mend's text and the project value it rests on.</summary>
        public string Name { get; set; }
        public string Static { get; set; }
        public string SetContent { get; set; }
        public string ChiefProteryValuse { get; set; }

        /// <summary>Whether an error's row is ticked in the check column of the panel that shows it.</summary>
        public System.Func<DocumentError, bool> CheckColumn { get; set; }

        /// <summary>The panel's progress: its bar and buttons redrawn, and the step reached.</summary>
        public System.Action RefreshProcess { get; set; }
        public System.Action<int> SetProcessStep { get; set; }
    }
}
