/*
 * Declares the THs conversion item: a ClHs with a ration code and name plus a source material
 * code. It reports the THS group, Type 3 like ReplaceZc, and Index 1.
 */
using System;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 砼换算
    /// </summary>
    public class THs : ClHs
    {
        public string DeBh { get; set; }

        public string SrcClBh { get; set; }

        public override string Name
        {
            get
            {
                return HsGroup.THS;
            }
        }
        public override int Type
        {
            get
            {
                return 3;
            }
        }
        public override int Index
        {
            get
            {
                return 1;
            }
        }

        public string DeMc { get; set; }
    }
}
