/*
 * Provides a UserControl base for dynamic modules that turns clicks on tagged controls and menu
 * items into action calls. Init stores the workspace. The BandControls overloads and
 * BandAllControls attach DoActionClick to Click events. DoActionClick reads the sender's Tag, and
 * InvokeAction hands it to ActionRuner either as an IBaseAction or as a string. ActionRuner must
 * be assigned before a bound item with a non-null Tag is clicked.
 */
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;
namespace RaldaZa.QD2013
{
    public class BaseDynamicPanel:UserControl
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// 动态模块的初始化，可重载
        /// </summary>
        /// <param name="workspace"></param>
        public virtual void Init(IDocumentWorkspace workspace)
        {
            // Overrides should call this base version, or Workspace stays unset.
            this.Workspace = workspace;
        }
        IDocumentWorkspace ws;
        /// <summary>
        /// Keeps the workspace out of XmlSerializer output when the panel is serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IDocumentWorkspace Workspace
        {
            get{ return ws;}
            set{ws = value;}
        }
        #region 加载界面控件动作
        /// <summary>
        /// 加载工具栏菜单上的按钮动作
        /// </summary>
        /// <param name="toolStripItemCollection"></param>
        public void BandControls(ToolStripItemCollection toolStripItemCollection)
        {
            // Declared first and assigned after, so the lambda can call itself for nested
            // drop-down menus.
            Action<ToolStripItemCollection> loopStripItemsAction = null;
            loopStripItemsAction = list =>
            {
                foreach(  ToolStripItem lm in list)
                {
                    // The exact runtime type name is compared, so subclasses of ToolStripMenuItem
                    // or ToolStripButton are skipped.
                    switch (lm.GetType().ToString())
                    {
                        case "System.Windows.Forms.ToolStripMenuItem":
                            // A handler is added on every call, so binding the same items twice
                            // runs the action twice per click.
                            if (lm.Tag != null && string.IsNullOrEmpty(lm.Tag.ToString() ) == false)
                            {
                                lm.Click += DoActionClick;

                            }
                            // Submenus are walked whether or not the parent item has a Tag.
                            loopStripItemsAction(((ToolStripMenuItem)lm ).DropDownItems);
                            break;
                        case "System.Windows.Forms.ToolStripButton":
                            if (lm.Tag != null && string.IsNullOrEmpty(lm.Tag.ToString() ) == false)
                            {
                                lm.Click += DoActionClick;

                            }
                            break;
                    }
                }

            };
            loopStripItemsAction(toolStripItemCollection);
        }
        /// <summary>
        /// 加载主界面控件动作
        /// </summary>
        /// <typeparam name="TControl">控件类型</typeparam>
        /// <param name="parentControl">所属父控件</param>
        public void BandControls<TControl>(Control parentControl) where TControl:Control
        {
            Action<Control.ControlCollection> itemsAction = null;
            itemsAction = list =>
            {
                // Only direct children of parentControl are scanned, with no recursion. Handlers
                // are attached whatever the Tag holds. A click on a control whose Tag is null ends
                // quietly in InvokeAction.
                foreach (Control sender in list.OfType<TControl>().Where(p => !(p is ToolStrip)))
                {
                    sender.Click += DoActionClick;
                }
            };
            itemsAction(parentControl.Controls);
        }
        /// <summary>
        /// 加载本页所有包含Tag参数的控件动作
        /// </summary>
        public void BandAllControls()
        {
            if (Controls != null)
            {
                // Wires buttons, picture boxes, DevExpress ButtonEdits and link labels that sit
                // directly on this panel.
                BandControls<Button>(this);
                BandControls<PictureBox>(this);
                BandControls<ButtonEdit>(this);
                BandControls<LinkLabel>(this);//快捷项
            }
        }

        public virtual void BandActions()
        {

        }
        /// <summary>
        /// 从按钮上的Tag转为功能调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoActionClick(object sender, EventArgs e)
        {
            // ToolStripItem does not derive from Control, so its Tag needs its own cast.
            object tag = sender is ToolStripItem ? ((ToolStripItem)sender).Tag : ((Control)sender).Tag;
            InvokeAction(tag);
        }
        #endregion 加载界面控件动作
        #region 功能调用
        IActionRuner actionRuner;
        public IActionRuner ActionRuner
        {
            get{    return actionRuner;}
            set{    actionRuner = value;    }
        }
        /// <summary>
        /// Returns false only for a null tag, and true once the action has been passed on.
        /// </summary>
        public bool InvokeAction(object tag)
        {
            if (tag == null)
                return false;
            if (tag is IBaseAction)
            {
                // Throws NullReferenceException if ActionRuner has not been set.
                ActionRuner.InvokeAction((IBaseAction)tag);
            }
            else
                ActionRuner.InvokeAction((string)tag);
            // Any tag that is neither an IBaseAction nor a string makes this cast throw
            // InvalidCastException.
            return true;

        }
        #endregion

    }
}
