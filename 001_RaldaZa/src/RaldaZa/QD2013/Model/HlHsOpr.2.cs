/*
 * Pairs an adjustment kind (HsLb) with its Exp text, as two fields of a value type.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public struct HlHsOpr
    {
        public HlHsLb HsLb;
        public string Exp;
    }
}
