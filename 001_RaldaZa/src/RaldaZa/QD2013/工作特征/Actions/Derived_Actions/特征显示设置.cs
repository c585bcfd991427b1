/*
 * Switches how item features are shown. With an XmItem active, that item's Showxmtz is restored
 * from OldValueShowxmtz and a history command applying ShowOrHideTz to it alone is published.
 * Otherwise every item of every XmViewFactory form is gathered, and all are switched together
 * through the workspace history. Both paths then set LbTzxsValue to the caption of the matching
 * menu entry.
 */
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
	
	[Cmd("工作特征.显示设置")]
	public class 特征显示设置 : WorkFeaturesViewAction
	{
		
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
            var activeXm = workspace.GetActiveModel() as XmItem;
            if (activeXm != null)
            {
                activeXm.Showxmtz = OldValueShowxmtz;
                var value = new Dictionary<string, bool?>();
                value.Add("特征显示设置_标题", activeXm.Showxmtz == XmTzShowType.全部显示);
                EventAggregatorStore.AppEvent.Publish(new HistoryCommand(new ActionMemento(() => this.ShowOrHideTz(new List<XmItem> { activeXm }, activeXm.Showxmtz == XmTzShowType.全部显示, alwaysShowTzWithDescribe), null)));
                var enumValue = value.FirstOrDefault(t1 => (t1.Value == true));
                var baseFrom = ((BaseForm)MainForm);
                var text = baseFrom.FrmSetUpBgColor(baseFrom.barManager, "特征显示设置_标题");
                MainForm.LbTzxsValue.Text = text.Trim(new char[]
			{
				'(',
				')'
			});
            }
            else
            {
                var list = new List<XmItem>();
                foreach (var item in XmViewFactory.Forms)
                {
                    list.AddRange(item.AllXmList);
                }

                // Grouping key: null for non-bills, 全部显示 for bills with no setting, otherwise the
                // bill's own setting.
                Func<XmItem, XmTzShowType?> func = (item) =>
                {
                    if (item.IsBill == 0)
                        return null;
                    if (item.Showxmtz == null)
                        return XmTzShowType.全部显示;
                    return item.Showxmtz;
                };
                var GroupedList = list.GroupBy(func);
                // The next state is 无特征 only when every item is a bill that shows all (one group
                // with key 全部显示). Any non-bill, any other setting or an empty list gives 全部显示.
                var showAll = !GroupedList.Any(t => t.Key == XmTzShowType.部分显示) && GroupedList.Count() == 1 && GroupedList.First().Key == XmTzShowType.全部显示;
                XmTzShowType newType = showAll ? XmTzShowType.无特征 : XmTzShowType.全部显示;
                var value = new Dictionary<string, bool?>();
                value.Add("特征显示设置_标题", newType == XmTzShowType.全部显示);
                value.Add("特征显示设置_部分项目工作内容", null);
                value.Add("特征显示设置_无特征", newType == XmTzShowType.无特征);
                GlobalOptions.PathDataMap.TryGetValue("显示设置_工作特征_既没有结构模板特征", out string pathGiuyu);
                // A missing PathDataMap entry counts as 0; a present one must parse as an int.
                value.Add("特征显示设置_既没有结构模板特征", NodeFilter.IsIncludeTzNoSave(pathGiuyu == null ? 0 : int.Parse(pathGiuyu)));
                workspace.ApplyHistoryMemento(new HistoryCommand(new ActionMemento(() => this.ShowOrHideTz(list, newType == XmTzShowType.全部显示, alwaysShowTzWithDescribe))));
                // newType is 全部显示 or 无特征, so the title entry or the 无特征 entry is true, and First
                // finds it before the later entry.
                var enumValue = value.First(t1 => (t1.Value == true));
                var baseFrom = ((BaseForm)MainForm);
                var text = baseFrom.FrmSetUpBgColor(baseFrom.barManager, enumValue.Key);
                // Brackets at either end of the caption are removed.
                MainForm.LbTzxsValue.Text = text.Trim(new char[]
			{
				'(',
				')'
			});
            }
			
			return base.PerformAction(workspace);
		}
		
		/// <summary>
		/// 根据指定的工项项目集合和显示和隐藏状态决定显示或隐藏项目特征值,并且返回更改前的项目特征值
		/// </summary>
		/// <param name="xmList">需要显示或隐藏特征的项目集合</param>
		/// <param name="showTzOfAll">该参数为真则显示所有项目的特征值,反之则根据其项目的历史“显示项目特征内容”状态还原</param>
		/// <param name="showTzWithDescribe">该参数为真则无论是否显示项目特征内容都显示项目特征的实例提示信息,反之则根据其项目的历史“显示项目特征内容”状态还原</param>
		/// <returns>项目特征显示状态历史</returns>
		public HistoryMemento ShowOrHideTz(List<XmItem> xmList, bool showTzOfAll, bool showTzWithDescribe)
		{
			// Each item's Fbfx list (XmTzList) is handled first, then its Cs list (XmTzListCS).
			// SetXmtz gets isAddChecked true when showTzOfAll, showTzWithDescribe or the item's
			// 全部显示 setting holds. An item set to 无特征 with both flags false gets SetXmtz with
			// false, and its result is kept in the composite. Example: both flags false and 部分显示
			// gives SetXmtz(list, false) with no record.
			CompositeHistoryMemento historyMemento = new CompositeHistoryMemento();
			try
			{
			    Action<XmListType> action = type =>
			                                    {
			                                        foreach (var item in xmList)
			                                            if (showTzOfAll || item.Showxmtz != XmTzShowType.无特征 || showTzWithDescribe)
			                                                this.SetXmtz(type == XmListType.Cs ? item.XmTzListCS : item.XmTzList, showTzOfAll || item.Showxmtz == XmTzShowType.全部显示 || showTzWithDescribe);
			                                            else
			                                                historyMemento.AddMemento(SetXmtz(type == XmListType.Cs ? item.XmTzListCS : item.XmTzList, false));
			                                    };
			    action(XmListType.Fbfx);
			    action(XmListType.Cs);
			    ShowFeaturesTree();
			}
			catch (Exception)
			{
			}
			return historyMemento;
		}
	}
}
