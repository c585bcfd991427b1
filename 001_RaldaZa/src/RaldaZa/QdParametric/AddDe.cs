/*
 * Describes an HsBase entry that holds a De code, name and unit, a list of Cl items, the owning
 * Qdbh, a ClBh and a Ration. Index, Type and Name are fixed overrides.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public class AddDe : HsBase
    {
        public string DeBh { get; set; }
        public string DeMc { get; set; }
        public string DeDw { get; set; }
        public List<Cl> ClItems { get; set; }

        /// <summary>
        /// Index and Type share one value here, while AddHl and AddZc give them different values.
        /// </summary>
        public override int Index => 2215;
        public override int Type => 2215;
        public override string Name => "德除发票";

        /// <summary>
        /// 所属清单的编码、主材编号及存入的定额
        /// </summary>
        public string Qdbh { get; set; }

        public string ClBh { get; set; }

        public Ration Ration { get; set; }
    }
}
