using System.Linq;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The project model of the workspace the program works on (the active document workspace).
    /// </summary>
    public static class Globals
    {
        public static GlobalProjectModel GlobalGfxmdl
        {
            get
            {
                IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
                return new GlobalProjectModel(workspace == null ? null : workspace.Document);
            }
        }
    }
}
