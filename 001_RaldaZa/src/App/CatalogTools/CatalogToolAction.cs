/*
 * An abstract CatalogCommand that adds no members of its own.
 */
using RaldaZa.QD2013;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogTools
{
	internal abstract class CatalogToolAction : CatalogCommand
	{ 
	}
}
