using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public static class MaterialCheckItemExtension
    {
        /// <summary>
        /// Gives the line the tax rate (%) and works its price after tax out again.
        /// </summary>
        public static bool ReCalcShDjByZZSL(this List<MaterialCheckItem> checks, ClItem cl, double rate)
        {
            cl.ZZSL = rate;
            return cl.ReCalcShDjByZZSL();
        }
    }
}
