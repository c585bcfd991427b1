/*
 * Action class for 装材汇总.运距设置 with no members; everything comes from ZchzViewAction.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    [Cmd("装材汇总.运距设置")]
    public class 运距设置 : ZchzViewAction
    {
    }
}
