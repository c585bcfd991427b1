/*
 * Wires toolbar and menu items to the expand and collapse commands of the active adjustment view.
 * BindActions walks a ToolStripItemCollection and attaches InvokeActionClick to the clickable
 * items. On a click, the item's Tag is read as the command name, and InvokeAction maps it to a
 * tree expand or collapse call on the workspace's active expansion view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.QdViewShare.Common;


namespace RaldaZa.QD2013.QdViewShare.费用项调整.Base
{
    public class BindActionsHelper
    {
        private readonly IDocumentWorkspace workspace;
        private DevExpress.XtraTreeList.TreeList activityTreeList;
        private string pageName;
        public BindActionsHelper(IDocumentWorkspace _workspace,TreeList _activityTreeList,string _pageName)
        {
            workspace = _workspace;
            activityTreeList = _activityTreeList;
            pageName = _pageName;
        }

        /// <summary>
        /// The walk hooks split buttons and menu items directly. A drop-down button with children
        /// is descended into instead of being hooked, and a childless one gets the handler itself.
        /// Calling this twice on the same collection attaches the handler twice.
        /// </summary>
        public void BindActions(ToolStripItemCollection collection)
        {
            // Assigned null first so that the delegate body can call fun for its recursion.
            Action<ToolStripItemCollection> fun = null;
            fun = delegate(ToolStripItemCollection items)
                {
                    foreach (ToolStripItem item in items)
                    {
                        if (item is ToolStripSplitButton)
                            item.Click += new EventHandler(InvokeActionClick);

                        if (item is ToolStripMenuItem)
                            item.Click += new EventHandler(InvokeActionClick);

                        if (item is ToolStripDropDownButton)
                        {
                            var subDowButton = item as ToolStripDropDownButton;
                            if (subDowButton.DropDownItems.Count > 0)
                                fun(subDowButton.DropDownItems);
                            else
                                item.Click+=new EventHandler(InvokeActionClick);
                        }
                    }
                };
            fun(collection);
        }

        private void InvokeActionClick(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            // Items without a Tag carry no command and are ignored.
            if (item.Tag == null) return;

            string cmd = item.Tag.ToString();
            // The item's Name minus its first four characters must be an integer, e.g. "tsmi12"
            // gives 12; otherwise int.Parse throws.
            InvokeAction(cmd,int.Parse(item.Name.Remove(0, 4)));    
        }

        //调用调整功能的相应操作
        public bool InvokeAction(string cmd, int cmdid)
        {
            bool resault = false;
            // Returns true only when cmd equals one of the eight menu-action constants, and in
            // that case the active expansion view must implement IAdjustQdView, because the as
            // cast yields null otherwise.
            switch (cmd)
            {
                case FcConstants.MenuAction_COLLAPSE:
                    (workspace.ActiveExpansionView as IAdjustQdView).SQW_CollapseAll(); break;
                case FcConstants.MenuAction_COLLAPSEQD:
                    (workspace.ActiveExpansionView as IAdjustQdView).SQW_CollapseQDLevel(); break;
                case FcConstants.MenuAction_COLLAPSESBXM:
                    (workspace.ActiveExpansionView as IAdjustQdView).SQW_CollapseSBXMLevel(); break;
                case FcConstants.MenuAction_COLLAPSEDWGC:
                    (workspace.ActiveExpansionView as IAdjustQdView).SQW_CollapseDWGCLevel(); break;
                case FcConstants.MenuAction_EXPANDALL:
                    (workspace.ActiveExpansionView as IAdjustQdView).SQW_ExpandAll(); break;
                case FcConstants.MenuAction_EXPANDQD:
                    (workspace.ActiveExpansionView as IAdjustQdView).SQW_ExpandQDLevel(); break;
                case FcConstants.MenuAction_EXPANDDXGC:
                    (workspace.ActiveExpansionView as IAdjustQdView).SQW_ExpandDXGCLevel(); break;
                case FcConstants.MenuAction_EXPANDDWGC:
                    (workspace.ActiveExpansionView as IAdjustQdView).SQW_ExpandDWGCLevel(); break;

                default: return resault;
            }
            return resault = true;
        }
    }
}
