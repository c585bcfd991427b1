/*
 * Rounds half away from zero like GcMath2, but lets the tolerance grow with the size of the scaled
 * value.
 */
using System;

namespace RaldaZa.QD2013.QDCommon
{
    public static class GcMathEx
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
            double dTolerance = (double)Math.Pow(0.1, decimals + 3) * sign;
            //光凑8位小数或10位小数本人觉得不安全
            double dRet;
            // When the fixed tolerance is no larger than the constant times |dValue|, or is zero,
            // the constant times dValue replaces it and keeps dValue's sign: with decimals = 2 and
            // dValue = 1e12, 1e-5 is below about 1.1e-4 and is replaced.
            if (Math.Abs(dTolerance) <= Math.Abs(1.11022302462516E-16 * dValue) || dTolerance == 0)
            {
                dTolerance = (1.11022302462516E-16 * dValue);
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
