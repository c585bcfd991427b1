/*
 * Specializes the tree builder for Windows Forms, using TreeNode as the node type. It exposes the
 * TreeView it fills and can be disposed.
 */
#region Using Directives

using BrightIdeasSoftware;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

#endregion

namespace RaldaZa.QD2013.QdViewShare.TreeBuilder
{
	public abstract partial class TreeViewContentBuilderWindows<TRootItem> : TreeContentBuilderBase<TRootItem, TreeNode>, IDisposable where TRootItem : class
    {
        /// <summary>
        /// Read-only from outside; the control is held in the private treeView field.
        /// </summary>
        public TreeView TreeView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.treeView;
            }
        }

        private TreeView treeView;
        internal static object lockObject;
    }

}
