/*
 * A conversion entry that links a Debh code to a DjDebh code with a Djxs factor. It fixes Name,
 * Type and Index.
 */
using System;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 德除价换算
    /// </summary>
    public class DjHs : HsBase
    {
        public string Debh { get; set; }
        public string DjDebh { get; set; }
        public double Djxs { get; set; }
        public override string Name => "德除价换算";
        public override int Type => 2219;

        public override int Index => 2220;
    }
}
