using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// A ToolStrip item that hosts a new control of type T.
    /// </summary>
    public class ToolStripControlHostEx<T> : ToolStripControlHost where T : Control, new()
    {
        public ToolStripControlHostEx() : base(new T())
        {
        }
    }
}
