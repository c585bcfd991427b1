/*
 * A ClHs subtype that only fixes Index, Type and Name; every material field comes from ClHs.
 */
using System;

namespace RaldaZa.QdParametric
{
    public class AddHl : ClHs
    {
        public override int Index => 2213;
        public override int Type => 2218;
        public override string Name => "合类发票";
    }
}
