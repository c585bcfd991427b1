using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The main window's toolbar and status strip (AppWorkspace.UIConfig).
    /// </summary>
    public class AppWorkspaceUIConfig
    {
        public AppWorkspaceUIConfig(ToolStrip maintoolStrip, StatusStrip statusStrip)
        {
            this.MaintoolStrip = maintoolStrip;
            this.StatusStrip = statusStrip;
        }

        public ToolStrip MaintoolStrip { get; private set; }

        public StatusStrip StatusStrip { get; private set; }
    }
}
