using RaldaZa.Framework.Core;
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    [Category(BuiltInCategory.OST_GcCategory, ElementType.ZFx)]

    public class ZFxgc : Fxgc
    {
        /// <summary>
        /// This kind is reported under the 规费 analysis category.
        /// </summary>
        public override AnalzeElementType GetAnalzeElementType()
        {
            return AnalzeElementType.规费;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public bool IsZBFx { get; set; }
    }
}
