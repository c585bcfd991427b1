/*
 * Takes the feature held on the clipboard and attaches it to the item of the active document view.
 * That item is an XmItem itself or the ParentXm of a CsfxgcModel. In those cases action2 sets the
 * feature's parent, copies the clipboard text onto it and runs action3, which selects matching
 * items of the Fbfx and Cs lists and starts progress reporting over them. For any other view the
 * text goes onto the first feature of the clipboard item's own parent, or the feature is added
 * with its Dotz record kept. SetXmtz and SetTextTz fill [@...] placeholders in feature text with
 * evaluated values.
 */
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RaldaZa.Framework.GcFindEngine;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
	
	[Cmd("工作特征.全部右移")]
	public class 全部右移工作特征 : WorkFeaturesViewAction
	{
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			IHistoryMemento result;
			try
			{
                Action<WorkFeaturesViewModel> action3 = workFeaturesviewModel =>
				    {
				        Action<XmListType> action = type =>
				            {
				                var xmList = type == XmListType.Fbfx ? workFeaturesviewModel.GcItem : workFeaturesviewModel.JsItem;
				                // With ProjectAddContentShowUnitPrice on, only bills (IsBill not
				                // 0) pass; items with Isauto not 0 pass only when
				                // WorkEtContentContainsQuotas is on. Example: both options on and
				                // IsBill 0 gives excluded; IsBill 1 and Isauto 1 gives included.
				                Func<XmItem, bool> func = t => (!GlobalOptions.GetBooleanGlobalValue(GlobalOptions.ProjectAddContentShowUnitPrice) || t.IsBill != 0) && (t.Isauto == 0 || GlobalOptions.GetBooleanGlobalValue(GlobalOptions.WorkEtContentContainsQuotas));
				                Func<XmItem, bool> func2 = t => t.IsBill == 1 && (!GlobalOptions.GetBooleanGlobalValue(GlobalOptions.ProjectAddContentShowUnitPrice) || t.IsBill != 0) && (t.Isauto == 0 || GlobalOptions.GetBooleanGlobalValue(GlobalOptions.WorkEtContentContainsQuotas));
				                // An active Fxgc limits the selection to its own items (ParentFx
				                // equal to it), filtered by func2, which is func plus IsBill == 1;
				                // any other active model takes the whole list filtered by func.
				                var xmItems = workspace.GetActiveModel() is Fxgc ? (xmList.Where(x => x.ParentFx.Equals(workspace.GetActiveModel())).Where(func2).ToList()) : xmList.Where(func).ToList();
				                MainForm.CmdImportProcessing(new ProcessingData
				                {
				                    Step = xmItems.Count,
				                    StepPosition = 0,
				                    Message = "正在添加特征内容，请稍后...",
				                    IsRefreshGridView = true
				                });
				                EventAggregatorStore.EventAggregator.GetEvent<ShowMessageEvent>().Publish("处理完成!");
				            };
                    action(XmListType.Fbfx);
				    action(XmListType.Cs);
               };

			    Action<XmTzItem, bool> action2 = (tzItem, provideWorkContent) =>
			        {
			            if (workspace.GetActiveModel() is SdItem)
			                tzItem.ParentSd = (workspace.GetActiveModel() as SdItem);
			            else if (workspace.GetActiveModel() is XmItem)
			                tzItem.ParentXm = (workspace.GetActiveModel() as XmItem);
			            // Clipboard content of type XmTz wins over Tz; with neither, the feature
			            // keeps the text it already has.
			            if (tzItem != null && ClipboardManager.AllowPaste<XmTz>(Clipboard))
			            {
			                XmTz mementoDataSource = ClipboardManager.GetMementoDataSource<XmTz>(this.Clipboard);
			                tzItem.Tz = mementoDataSource.TZ;
			            }
			            else if (tzItem != null && ClipboardManager.AllowPaste<Tz>(Clipboard))
			            {
			                Tz mementoDataSource = ClipboardManager.GetMementoDataSource<Tz>(this.Clipboard);
			                tzItem.Tz = mementoDataSource.Content;
			            }

			            if (provideWorkContent)
			            {
			                action3((WorkFeaturesViewModel) workspace.GetDocumentManagerConnector().GetModelContractPropertyListConnector().ViewModel);
							eventAggregator.PublishOnBackgroundThreadAsync(new CmdImportProcessingEvent(null));
			            }
			        };

                CompositeHistoryMemento historyMemento = new CompositeHistoryMemento();
				// The clipboard must hold XmTz content: it becomes the new feature item before the
				// active view is examined.
				XmTzItem xmTzItem = ClipboardManager.GetMementoDataSource<XmTz>(this.Clipboard).ToXmTzItem();
			    DocumentViewFinder finder = new DocumentViewFinder(workspace);
				var m = finder.GetActiveDocumentView(false);
			    if (m is RaldaZa.QD2013.Model.XmItem)
				{
					xmTzItem.ParentXm = m as XmItem;
                    ((RaldaZa.QD2013.Model.XmItem)m).m_Xmtzs.Add(xmTzItem);
				    action2(xmTzItem, true);
				}
				else if(m is CsfxgcModel)
				{
				    xmTzItem.ParentXm = ((CsfxgcModel) m).ParentXm;
                    ((CsfxgcModel)m).ParentXm.m_Xmtzs.Add(xmTzItem);
				    action2(xmTzItem, true);
				}
				else
				{
					// For any other view the feature belongs to its own ParentXm. If that item
					// already has a feature, the text is appended to the first one ("A" then "B"
					// gives "AB") and action3 runs. Otherwise the feature is added, the parent
					// Fxgc gets Isaddtzs, and the Dotz record becomes the only entry of the
					// returned composite, which stays empty in every other branch.
					XmItem parentXm = xmTzItem.ParentXm;
					XmTzItem xmTzItem2 = parentXm.XmTzs.FirstOrDefault<XmTzItem>();
					if (xmTzItem2 != null)
					{
						xmTzItem2.Tz += xmTzItem.Tz;
					    action3((WorkFeaturesViewModel) workspace.GetDocumentManagerConnector().GetModelContractPropertyListConnector().ViewModel);
				        eventAggregator.PublishOnBackgroundThreadAsync(new CmdImportProcessingEvent(null));
					}
					else
					{
						parentXm.m_Xmtzs.Add(xmTzItem);
						((Fxgc)parentXm.ParentFx).Isaddtzs = true;
						historyMemento.AddMemento(parentXm.Dotz(new List<XmTzItem>
						{
							xmTzItem
						}));
					}
				}
				result = historyMemento;
			}
			catch (Exception ex)
			{
				// A failure is shown and then logged; an error while logging is ignored, and the
				// command gives no history record.
				EventAggregatorStore.EventAggregator.GetEvent<ShowMessageEvent>().Publish(ex.Message);
				try
				{
					this.WriteLog(ex.ToString());
				}
				catch
				{
				}
				result = null;
			}
			return result;
		}

		private void SetXmtz(XmTz xmtz, bool isAddChecked)
		{
			if (xmtz != null)
			{
				Regex regex = new Regex("\\[@(.+?)\\]");
				foreach (XmTzItem tzItem in xmtz)
				{
                    if (GlobalOptions.ShowVersion("309"))
                        tzItem.PriceFromPer = (1 + GlobalOptions.GetSngGlobalValue(GlobalOptions.FeaturesContentPreferenceFloatRate) / 100) * tzItem.PriceFromPer;
					tzItem.XmTZ_Str = TzReplace.Replace(tzItem.XmTZ_Str, isAddChecked);
					// Matches are taken from the text before any replacement. Replace swaps every
					// occurrence of a placeholder, so a repeated one is gone by its second match,
					// and IndexOf returning -1 skips it.
					List<Match> list = regex.Matches(tzItem.XmTZ_Str).OfType<Match>().ToList<Match>();
                    foreach (Match fieldmatch in list)
					{
						int index = tzItem.XmTZ_Str.IndexOf(fieldmatch.Value, StringComparison.Ordinal);
						if (index > -1)
						{
						    var fieldname = fieldmatch.Result("$1");
						    if (fieldname != "xmje")
						    {
                                // The value comes from the captured name, so each placeholder
                                // gets its own result.
                                string textTz = fieldname.Trim();
                                string tzValue = SetTextTz(textTz, tzItem);
                                if (!string.IsNullOrEmpty(tzValue))
                                {
                                    tzItem.XmTZ_Str = tzItem.XmTZ_Str.Replace(fieldmatch.Value, tzValue);
                                }
						    }
						}
					}
				}
			}
		}

		private string SetTextTz(string textTz, XmTzItem tzItem)
		{
            if (string.IsNullOrEmpty(textTz))
                return string.Empty;
            var t = new EvalTimeOut();
            string tem = "";
			try
			{
                t.StartEvent(() =>
			        {
			         if (textTz != "")
				textTz = textTz.Replace("@mz", tzItem.ItemName).Replace("@dw", tzItem.Dw).Replace("@xmje", tzItem.XmJE.ToString("0."+new String('0',GlobalOptions.ProjectTotalValueOfRetainedDecimalPlaces)));
			tem = GlobalOptions.CalExpression(textTz, TotalNumberOfDecimalPlaces: 4);
                    });
			   t.WaitOneInfinite();
			   if (t.Exception != null)
			   {
			       return "[@" + textTz + "]";
			   }

                return tem;
			}
			catch (Exception)
			{
				return "[@" + textTz + "]";
			}
		}

	}

}
