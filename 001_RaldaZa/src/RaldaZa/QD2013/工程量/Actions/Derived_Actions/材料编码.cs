/*
 * Registers the 工程量.材料编码 command, whose behaviour is entirely FbfxViewAction's.
 */
using System.ComponentModel.Composition;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    [Cmd("工程量.材料编码")]
    public class 材料编码 : FbfxViewAction
    {
    }
}
