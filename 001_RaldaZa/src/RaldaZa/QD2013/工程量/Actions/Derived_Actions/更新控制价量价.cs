using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 计算程序赋值走势
    /// </summary>
    [Cmd("工程量.更新控制价量价")]
    public class 更新控制价量价 : FbfxViewAction
    {        
        /// <summary>
        /// The focused item's control price (KZJ) takes the item's present 工程量, 单价 and 合价
        /// (the store is made when the item has none); one undo step. Without a focused item
        /// nothing changes.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            GetView(workspace);
            XmItem curXm = SelectItem;
            if (curXm == null)
                return null;
            var memento = new GenAndSetMementoMonitor(null, Workspace.Document) { Name = "更新控制价量价" };
            if (curXm.KZJ == null)
            {
                memento.Add(new ElementPropsMemento2(curXm, new Dictionary<string, object> { { "KZJ", null } }));
                curXm.KZJ = new XmValueStoreInfo(curXm);
            }
            else
            {
                XmValueStoreInfo old = curXm.KZJ;
                memento.Add(new ElementPropsMemento2(curXm, new Dictionary<string, object> { { "KZJ", old } }));
                curXm.KZJ = old.Clone();
            }
            curXm.KZJ.SL = curXm.SL;
            curXm.KZJ.DJ = curXm.DJ;
            curXm.KZJ.HJ = curXm.HJ;
            RepaintView();
            return memento;
        }
    }
}
