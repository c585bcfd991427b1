using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
	[Cmd("工作特征.粘贴")]
	public class PasteAction : WorkFeaturesViewAction
	{
		
		/// <summary>
		/// The target is the focused feature. Otherwise (a group row focused) a new empty feature is
		/// added to the view's item. The copied feature (工作特征.复制) is then put on the target. A copied
		/// group (工作特征.复制全部) of another item adds all that item's features to the shown item.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			return TreeListOperationAction.ExecPaste(this, work =>
			{
				// A copied group or branch row (工作特征.复制全部) brings all the features of its item to another item.
				TzKey copiedGroup = Doc.CopyNode == null ? null : Doc.CopyNode.Tag as TzKey;
				if (copiedGroup != null && Doc.XmItem != null && copiedGroup.XmItem != Doc.XmItem)
				{
					ModuleTemplateParseTool.LoadTheXmItemFromTempleCloneWithSortAndClassIdType(null, Doc.XmItem, Doc.CopyNode, null);
					Doc.RefreshData();
					return work.Memento;
				}
				XmTzItem tzItem = null;
				object activeModel = Doc.CurrentNode == null ? null : Doc.CurrentNode.Tag;
				if (activeModel is XmTzItem)
					tzItem = (activeModel as XmTzItem);
				else if (Doc.XmItem != null)
				{
					tzItem = SetXmItemWhenNodeInsertAction.SetXmItemWhenNodeInsert(Doc.XmItem, null, string.Empty);
					tzItem.Tz = "";
				}
				else
					MessageBox.Show("没有可粘贴的工作内容！");
				XmTzItem copied = Doc.CopyNode == null ? null : Doc.CopyNode.Tag as XmTzItem;
				if (tzItem != null && copied != null && copied != tzItem)
				{
					SetXmItemWhenNodeInsertAction.SetCoverPasteXmItem(XmKeyValueOperation.GetTzxx(Doc.XmItem), tzItem, copied);
					tzItem.Tz = copied.Tz;
				}
				if (tzItem == null)
					return null;
				// The view shows the item again, with the pasted feature's row focused.
				Doc.RefreshData();
				FocuseThisNode(OperatingTreeList.FindNodeByTag(tzItem));
				return work.Memento;
			});
		}
	}
}
