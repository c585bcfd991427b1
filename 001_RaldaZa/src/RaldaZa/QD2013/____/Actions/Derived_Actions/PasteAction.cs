using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.Model;
using System;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
	[Cmd("工作特征.粘贴")]
	public class PasteAction : WorkFeaturesViewAction
	{
		
		/// <summary>
		/// The target is the active feature item. Otherwise a new empty item is attached to a
		/// selected Fxgc, and with several selected, to the one with the fewest Tzs.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			XmTzItem tzItem = null;
			if (workspace.GetActiveModel() is XmTzItem)
				tzItem = (workspace.GetActiveModel() as XmTzItem);
			else if (base.SelectFxgcItems != null && base.SelectFxgcItems.Count > 0)
			{
				tzItem = new XmTzItem();
				tzItem.Tz = "";
				if (base.SelectFxgcItems.Count == 1)
				{
					base.SelectFxgcItems[0].m_Xmtzs.Add(tzItem);
					tzItem.ParentFx = base.SelectFxgcItems[0];
				}
				else if (base.SelectFxgcItems.Count > 1)
				{
					// Starting at int.MaxValue makes the first Fxgc win the first comparison. The
					// strict < keeps the earliest one on ties.
					int num = int.MaxValue;
					Fxgc fxgc = null;
					foreach (Fxgc current in this.SelectFxgcItems)
					{
						if (current.Tzs.Count < num)
						{
							num = current.Tzs.Count;
							fxgc = current;
						}
					}
					fxgc.m_Xmtzs.Add(tzItem);
					tzItem.ParentFx = fxgc;
				}
			}
			else
				EventAggregatorStore.EventAggregator.GetEvent<ShowMessageEvent>().Publish("没有可粘贴的工作内容！");
			if (tzItem != null && QDCommon.Model.ClipboardManager.AllowPaste<Tz>(Clipboard))
			{
				Tz mementoDataSource = QDCommon.Model.ClipboardManager.GetMementoDataSource<Tz>(this.Clipboard);
				tzItem.Tz = mementoDataSource.Content;
				HistoryMemento historyMemento = new HistoryMemento();
				historyMemento.AddMemento(new ActionMemento(workspace, () => tzItem));
				if (tzItem.ParentFx != null)
				{
					historyMemento.AddMemento(new PathSelectMemento(() => tzItem));
					tzItem.ParentFx.Isaddtzs = true;
				}
				workspace.ApplyHistoryMemento(new HistoryCommand(historyMemento), false);
				AppEvents.Mediator.Publish("FocusItemType", tzItem);
			}
			// These run on every path, including when nothing was pasted.
			base.PerformAction(workspace);
		    base.RefreshFeaturesTree();
			// Undo is recorded through ApplyHistoryMemento above, not through this return value.
			return null;
		}
	}
}
