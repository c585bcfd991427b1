using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The projects open in the application and its active item, as Global.Workspace gives them.
    /// </summary>
    public class GlobalWorkspace
    {
        public List<Document> Documents { get; } = new List<Document>();

        public XmItem ActiveDocument { get; set; }
    }
}
