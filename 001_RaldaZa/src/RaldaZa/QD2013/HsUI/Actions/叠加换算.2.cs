/*
 * Action tagged Cmd("叠加换算"), which takes its behaviour from HsBaseAction.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.BusinessEvent;
using RaldaZa.QD2013.HistoryMementos.QdHistoryMemento;

namespace RaldaZa.QD2013.HsUI.Actions
{
    [Cmd("叠加换算")]
    public class 叠加换算 : HsBaseAction
    {
    }
}
