/*
 * Wraps a DevExpress PopupContainerEdit as a tool strip item through ToolStripControlHostEx, and
 * the attributes offer it in the designer for every kind of tool strip.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;
using System.Runtime.CompilerServices;
namespace RaldaZa.Framework.UIBase
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    [ToolboxBitmap(typeof(PopupContainerEdit))]
    public class ToolStripPopupContainerEdit : ToolStripControlHostEx<PopupContainerEdit>
    {
        public ToolStripPopupContainerEdit()
        {
            
        }
    }
}
