/*
 * Rounds half away from zero at a given number of decimals by scaling, adding a small tolerance,
 * taking Floor or Ceiling, and scaling back.
 */
using System;

namespace RaldaZa.QD2013.QDCommon
{
    public static class GcMath2
    {
        /// <summary>
        /// 四舍五入值
        /// </summary>
        /// <param name="value">要四舍五入的值</param>
        /// <param name="decimals">保留位数</param>
        /// <returns></returns>
        public static double Round(double value, int decimals)
        {
            double dValue = value * (double)Math.Pow(10, decimals);
            int sign = Math.Sign(dValue);
            // For decimals = 2 the tolerance is 1e-5 in scaled units: 1.005 scales to
            // 100.49999999999999, Floor(100.49999999999999 + 0.5 + 0.00001) is 101, and the result
            // is 1.01; negatives mirror this through Ceiling.
            double dTolerance = (double)Math.Pow(0.1, decimals + 3) * sign;
            //光凑8位小数或10位小数本人觉得不安全
            double dRet;
            // Zero when the scaled value is zero or the power underflows; the fixed constant times
            // the sign is then used.
            if (dTolerance == 0)
            {
                dTolerance = 7.63278329429795E-15 * sign;
            }
            if (sign >= 0)
            {
                dRet = Math.Floor(dValue + 0.5 + dTolerance);
            }
            else
            {
                dRet = Math.Ceiling(dValue - 0.5 + dTolerance);
            }
            return dRet / (double)Math.Pow(10, decimals);
        }
    }
}
