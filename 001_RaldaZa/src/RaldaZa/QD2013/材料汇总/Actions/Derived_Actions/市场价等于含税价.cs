/*
 * Market-price-equals-tax-inclusive variant: every non-market-price common material gets a market
 * price of 0. No VAT recalculation runs; the base prices of manually sourced rows are recalculated
 * instead.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.市场价等于含税价")]
    public class 市场价等于含税价 : 市场价等于其它价
    {
        protected override double GetNewJjValue(ClHzItem clHzItem)
        {
            return 0;
        }

        protected override bool GetIsReCalcShDjByZZSL()
        {
            return false;
        }

        protected override string GetExeName()
        {
            return "市场价等于含税价";
        }

        protected override string GetMsg()
        {
            return "含税市场价重算为(绝对单价)";
        }
    }
}
