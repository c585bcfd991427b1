/*
 * Action tagged Cmd("超高换算"), deriving from HsBaseAction.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.BusinessEvent;
using RaldaZa.QD2013.HistoryMementos.QdHistoryMemento;

namespace RaldaZa.QD2013.HsUI.Actions
{
    [Cmd("超高换算")]
    public class 超高换算 : HsBaseAction
    {
    }
}
