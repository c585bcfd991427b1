using System.Windows.Forms;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 树的滚轮事件参数 (cxTreeListPlus.OnMouseWheelScroll): the wheel data, and whether a handler has
    /// taken the event so the tree does not scroll itself.
    /// </summary>
    public class MouseWheelEventArgs : MouseEventArgs
    {
        public MouseWheelEventArgs(MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }

        /// <summary>
        /// 已处理: set by a handler to cancel the tree's own scrolling
        /// </summary>
        public bool HandlerCancel { get; set; }
    }
}
