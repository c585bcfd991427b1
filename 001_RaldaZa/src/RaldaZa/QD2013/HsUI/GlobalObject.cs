using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// The program's current objects a conversion form works with: the active project's document (none without one).
    /// </summary>
    public static class GlobalObject
    {
        public static Document CurFile
        {
            get
            {
                IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.ActiveDocumentWorkspace;
                return workspace == null ? null : workspace.Document;
            }
        }
    }
}
