// The catalog command 目录.增加子目录, moved from caldelix_2017_.cs, where the rest of the file waits (see
// ShrinkCommands.cs). Its base DirectoryCommands.DirectoryCommandBase, held by no file, is the base of the
// catalog commands (目录.*), App.CatalogCommands.CatalogCommand.
namespace SubdirectoryCommands
{
	/// <summary>
	/// The dotted string is the key this command is registered under. Commands with the same prefix
	/// share a menu group, so renaming the key changes how the command is looked up.
	/// </summary>
	[global::RaldaZa.QD2013.Cmd("目录.增加子目录")]
	internal class AddSubdirectoryCommand : global::App.CatalogCommands.CatalogCommand
	{
		/// <summary>
		/// Adds a catalog of the next level (a unit project under a single project, a sub-item work under a
		/// unit project, ...) as the last child of the active catalog (or of the main project); it becomes
		/// the active catalog.
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			global::RaldaZa.QD2013.Model.GcCatalog catalog = GetCatalog(workspace).Add();
			if (catalog == null)
				return null;
			return AddedCatalog(workspace, catalog);
		}
	}
}
