/*
 * Sorts MMaterails by Number with an ordinal, character-by-character comparison. For example,
 * "A10" comes before "A2" because '1' sorts before '2'.
 */
using QB.Core.DataModels;
using System;
using System.Collections.Generic;

namespace QB.Core.Common
{
    /// <summary>
    /// 定额 仪表 外购构件 进口材料 材料价差 机械 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class KzjSort : IComparer<MMaterails>
    {
        public int Compare(MMaterails x, MMaterails y)
        {
            int result = string.Compare(x.Number, y.Number, StringComparison.Ordinal);
            return (result);
        }
    }
}
