/*
 * Sends rounding to GcMath2 when GcDefaultSetting.FixDoubleError20170905 is set and to GcMathEx
 * otherwise, so the flag's value at call time picks the method; GetRound is an extension-method
 * form of the same call.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public static class GcMath
    {
        /// <summary>
        /// 四舍五入值
        /// </summary>
        /// <param name="value">要四舍五入的值</param>
        /// <param name="decimals">保留位数</param>
        /// <returns></returns>
        public static double Round(double value, int decimals)
        {

            if (GcDefaultSetting.FixDoubleError20170905)
            {
                return GcMath2.Round(value, decimals);
            }

            return GcMathEx.Round(value, decimals);
        }

        public static double GetRound(this double oriValue, int decimals)
        {
            return Round(oriValue, decimals);
        }
    }
}
