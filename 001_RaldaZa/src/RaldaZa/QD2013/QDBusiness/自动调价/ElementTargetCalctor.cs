/*
 * Fills an element's ApiJE_Tax with the Tax part of what the project calculation helper's CalcXmje
 * gives for it. Current returns one static calculator shared by all callers.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    public class ElementTargetCalctor : ITargetCalc
    {
        private readonly ProjectCalcHelper _calcHelper;

        private static ITargetCalc _current;

        public void Calc(Element element)
        {
            element.ApiJE_Tax = _calcHelper.CalcXmje(element).Value.Tax.Value;
        }

        public static ITargetCalc Current
        {
            get
            {
                return _current;
            }
        }
    }
}
