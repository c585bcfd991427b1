/*
 * Specializes TreeViewContentBuilderWindows for a root item type that the generic constraint
 * requires to derive from Element.
 */
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList;


namespace RaldaZa.QD2013.QdViewShare.TreeBuilder
{
    public class TreeViewContentBuilderWindowsCatalog<TRootItem> : TreeViewContentBuilderWindows<TRootItem> where TRootItem:Element
    {
    }
}
