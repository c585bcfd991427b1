/*
 * Action tagged Cmd("砼换算") on HsBaseAction. It imports the history, data center, business and enum
 * namespaces beyond those its sibling actions use.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.BusinessEvent;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.HistoryMementos.QdHistoryMemento;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Business;
using RaldaZa.QD2013.QDBusiness.QDModel;
using DataProcess;
using RaldaZa.QD2013.Business.Enums;

namespace RaldaZa.QD2013.HsUI.Actions
{
    [Cmd("砼换算")]
    public class 砼换算 : HsBaseAction
    {
    }
}
