/*
 * Applies the focused line's brand to the page's priority 工料机 lines. Each such line has its 主材
 * expression rebuilt without 后缀, takes the focused line's 品牌, and gets a quantity update built
 * from its 材料表达式. Its old PPJ and that update go into one record named 品牌价, which is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    [Cmd("消耗量.品牌价")]
    public class 品牌价 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            if (this.View == null)
                return null;
            var hlItem = GetSelectedHlItem();
            // brandDm comes from the focused line's 材料大类 when the list's ParentIsJgcl is set, else
            // from its 品牌; the focused node's Tag must be an HLItem.
            var brandDm = hlItem.GetExp(this.MainForm.HLList.ParentIsJgcl ? "材料大类" : "品牌");
            var mementos = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document) { Name = "品牌价" };
            var newValue = "";
            var xhlItems = from item in this.MainForm.XmItem.HLItems.Cast<HLItem>()
                           where item.GclType == GclType.工料机
                           select item;
            var qdItem = this.MainForm.XmItem;
            var gcl = _docWorkspaceSrv.Document.FindElementById(qdItem.Guid);

            newValue = "主材=" + brandDm;
            var mementosCollect = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document);

            using (var l = TreeList.CreateOperationLocker())
            {

                // This check reads the page item's HLItems, while the lines changed below come
                // from MainForm.HLList. With no 工料机 line, the locker's finished event is still
                // raised before null is returned.
                if (!xhlItems.Any())
                {
                    l.RaiseOperaionFinishedEvent();
                    return null;
                }

                // Only lines marked IsPriority are changed; when none is, the empty record is
                // still returned.
                var items = this.MainForm.HLList.Where(x => x.GclType == GclType.工料机 && x.IsPriority == true);

                foreach (var item in items)
                {
                    IMemento memento;
                    using (var innerLocker = this.TreeList.CreateOperationLocker())
                    {
                        // The second argument is true only for a line of a 清单标底 document.
                        var xxj = ProjectAttributesToCalculatorExp.ProcendQdXhlWithCode(item, item.DocTempType == DocumentTreeItemType2.清单标底);
                        if (xxj.HasExp("后缀")) { 
                            xxj.RemoveExp("后缀"); 
                        }
                        // The brand the row had is kept for undo.
                        mementos.Add(new ElementPropsMemento2(item, new Dictionary<string, object> { { "PPJ", item.PPJ } }));
                        item.SetExp("主材", xxj.cxString);
                        item.SetExp("品牌", hlItem.GetExp("品牌"));
                        memento = new ActionMemento(innerLocker, new UpdatePropValueStrategy(item, PropId.工料机_数量, item.GetExp("材料表达式")), TreeList, PropId.工料机_数量, "材料/主材中数量");
                    }

                    mementos.Add(memento);
                }

                l.RaiseOperaionFinishedEvent();
            }

            mementosCollect.AddRange(mementos);

            QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.Document);
            return mementos;
        }

        private HLItem GetSelectedHlItem()
        {
            return TreeList.FocusedNode.Tag as HLItem;
        }
    }
}
