using RaldaZa.QD2013.HsUI.Actions;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare
{
	/// <summary>
	/// 自动换算
	/// </summary>
	[Cmd("自动换算")]
	public class 自动换算 : HsBaseAction
	{
		/// <summary>
		/// These values are fixed when the action is constructed and do not change during the run.
		/// </summary>
		private readonly bool _autoConcreteDjSet;
		private readonly int _catalogId;

		/// <summary>
		/// Like the other conversion commands, it hands the command to BaseAction.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			return BaseAction(workspace);
		}
	}
}
