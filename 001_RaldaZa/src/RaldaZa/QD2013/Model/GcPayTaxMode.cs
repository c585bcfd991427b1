/*
 * Tax modes marked Flags with values 0, 1 and 2; GeneralTax, at 0, is the value when no bit is
 * set.
 */
using System;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    [Flags]
    public enum GcPayTaxMode : int
    {
        [Description("一般计税")]
        GeneralTax = 0,
        [Description("简易计税")]
        SimpleTax = 1,
        [Description("营业税计税")]
        BusinessTax = 2,
    }
}
