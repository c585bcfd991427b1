using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 名称同步修改事件
    /// </summary>
    [Cmd("工程量.名称同步修改")]
    public class 名称同步修改 : FbfxViewAction
    {      
        /// <summary>
        /// The focused item's 名称 goes to every other item of the view with the same 编号, so a name
        /// changed on one row of a code reaches the other rows of that code. One undo step; without a
        /// focused item with a code, or when no other row of the code has another name, nothing
        /// changes.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace documentWorkspace)
        {
            GetView(documentWorkspace);
            XmItem it = SelectItem;
            if (it == null || string.IsNullOrEmpty(it.BH))
                return null;
            var itemListData = AllXmList.Where(i => i != it && i.BH == it.BH && i.MC != it.MC).ToList();
            if (itemListData.Count == 0)
                return null;
            var memento = new GenAndSetMementoMonitor(null, Workspace.Document) { Name = "名称同步修改" };
            foreach (var itemm in itemListData)
            {
                memento.Add(new ElementPropsMemento2(itemm, new Dictionary<string, object> { { "MC", itemm.MC } }));
                itemm.MC = it.MC;
            }
            RepaintView();
            return memento;
        }
    }
}
