/*
 * Abstract base for building tree content from one root object, whose type must be a class. A
 * subclass fills the tree in BuildItems and makes each node through CreateNode, tagging it with
 * one of the four NodeVisualInfo kinds. TreeStructureItem keeps the member lists for one type.
 */
using BrightIdeasSoftware;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.TreeBuilder
{
	public abstract class TreeContentBuilderBase<TRootItem, TNode> where TRootItem : class
	{
        protected enum NodeVisualInfo
        {
            LeafType,
            InternalType,
            ListHeaderType,
            ListItemType

        }
        private static Dictionary<Type, TreeStructure> structureCache;
        private TreeStructure treeStructure;
        private int itemCount;
        private static object cacheLock;

        /// <summary>
        /// Always 50, and not virtual, so subclasses cannot change it.
        /// </summary>
        protected int ListCountLimit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 50;
            }
        }

		/// <summary>
		/// The base returns the current time on each read, so two reads can differ. Subclasses may
		/// override it.
		/// </summary>
		protected virtual DateTime NullDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DateTime.Now;
			}
		}

        public abstract void BuildItems(TRootItem rootItemObject);
        /// <summary>
        /// The result is typed as TNode, so the same builder logic serves any node class.
        /// </summary>
        protected abstract TNode CreateNode(TNode parent, string text, TreeContentBuilderBase<TRootItem, TNode>.NodeVisualInfo visualInfo);
	}
    public class TreeStructureItem
    {
        private System.Type itemType;
        private ICollection<MemberInfo> internalProperties;
        private ICollection<MemberInfo> otherProperties;

        /// <summary>
        /// Returns the stored collection itself, not a copy, so changes made through it alter this
        /// item's list.
        /// </summary>
        public ICollection<MemberInfo> InternalProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.internalProperties;
            }
        }
    }
}
