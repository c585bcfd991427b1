/*
 * Action class for 机械台班另存为 with no members of its own.
 */
using System.Windows.Forms;


using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.计价依据.Actions.Derived_Actions
{
    [Cmd("机械台班另存为")]
    public class JxtbSaveAsAction : ValuationBasisViewAction
    {
    }
}
