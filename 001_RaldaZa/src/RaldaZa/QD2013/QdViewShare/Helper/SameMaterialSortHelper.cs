/*
 * Two comparers that bring rows with the same Xh together. SameMaterialSortHelper1 orders CDataRow
 * objects by their element's Xh, using string.CompareTo, and places rows lacking an Xmh last.
 * SameMaterialSortHelper2 orders ClHzItem objects by the Xh of the CDataRow reached through each
 * item's Bzx element, ignoring case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Helper
{
    public class SameMaterialSortHelper1 : Comparer<CDataRow>
    {
        /// <summary>
        /// When Xh matches, a row with an empty Xmh goes after one with a nonempty Xmh, and rows
        /// alike in this respect compare equal.
        /// </summary>
        public override int Compare(CDataRow x, CDataRow y)
        {
            if (x.Element.Xh == y.Element.Xh)
            {
                if (string.IsNullOrEmpty(x.Element.Xmh) == string.IsNullOrEmpty(y.Element.Xmh))
                {
                    return 0;
                }
                if (string.IsNullOrEmpty(x.Element.Xmh))
                {
                    return 1;
                }
                else
                {
                    return (-1);
                }
            }
            else
            {
                // string.CompareTo uses the current culture and takes case into account, unlike
                // SameMaterialSortHelper2; a null Xh on x throws.
                return x.Element.Xh.CompareTo(y.Element.Xh);
            }
        }
    }

    public class SameMaterialSortHelper2 : Comparer<ClHzItem>
    {
        public override int Compare(ClHzItem x, ClHzItem y)
        {
            // A new comparer is built per call; it ignores case according to the current culture.
            CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();
            // Assumes Bzx is an Element whose _sheet holds a CDataRow; anything else throws
            // InvalidCastException.
            CDataRow row1 = (CDataRow)((Element)x.Bzx)._sheet;
            CDataRow row2 = (CDataRow)((Element)y.Bzx)._sheet;
            return comparer.Compare(row1.Element.Xh, row2.Element.Xh);
        }
    }
}
