/*
 * A ClHs subtype that only fixes Name, Type and Index; the material fields are inherited from
 * ClHs.
 */
using System;

namespace RaldaZa.QdParametric
{
    public class AddZc : ClHs
    {
        public override string Name => "招材发票";
        public override int Type => 2216;
        public override int Index => 2214;
    }
}
