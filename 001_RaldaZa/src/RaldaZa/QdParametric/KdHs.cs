/*
 * A conversion item of the KDHS group carrying a free-form Key. Type and Index are both fixed at
 * 0, below THs (1) and ReplaceZc (2).
 */
using System;

namespace RaldaZa.QdParametric
{
    public class KdHs : HsBase
    {
        public string Key { get; set; }

        public override string Name
        {
            get
            {
                return HsGroup.KDHS;
            }
        }
        public override int Type
        {
            get
            {
                return 0;
            }
        }

        public override int Index
        {
            get
            {
                return 0;
            }
        }
    }
}
