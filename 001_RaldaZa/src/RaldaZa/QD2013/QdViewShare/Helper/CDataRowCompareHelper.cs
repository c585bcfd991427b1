/*
 * Comparer that orders material table rows. Rows are grouped by material category code, and codes
 * 14, 5 and 3 are placed after the others. Within a category, rows without an Xmh go last. In
 * default mode, rows that both have an Xmh, or both lack one, are ordered by Xmh without regard to
 * case. Otherwise a ClOrder chooses the column: 编码-type columns compare as case-insensitive
 * values, and other types compare as doubles, with a default column breaking ties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Excel.Core;

namespace RaldaZa.QD2013.QdViewShare.Helper
{
    /// <summary>
    /// 材料行排序，先按材料类别排序，没有项目号的行放在最后面。
    /// </summary>
    public class CDataRowCompareHelper : Comparer<CDataRow>
    {
        /// <summary>
        /// Compares values without regard to case, for Xmh and 编码 columns.
        /// </summary>
        private CaseInsensitiveComparer _objectCompare;
        private ClOrder _order;
        private bool _isDoDefaultOrder;
        /// <summary>
        /// Chooses which default column breaks numeric ties: DefaultXjOrderCol when true,
        /// DefaultOrderCol otherwise.
        /// </summary>
        private bool _isDeOrder;


        public CDataRowCompareHelper(ClOrder aOrder, bool aIsDoDefaultOrder, bool aIsDeOrder)
        {
            _isDoDefaultOrder = aIsDoDefaultOrder;
            _isDeOrder = aIsDeOrder;
            _objectCompare = new CaseInsensitiveComparer();
            _order = aOrder;
        }

        /// <summary>
        /// Turns a category code into a sort key: 14→100, 5→200, 3→300, and any other code keeps
        /// its own value. For example, codes 1, 3 and 14 get keys 1, 300 and 100, so they sort as
        /// 1, 14, 3. A non-numeric code makes Convert.ToInt32 throw.
        /// </summary>
        private int GetDefaultOrder(Dictionary<string, string> hzItem)
        {
            int HzTypeCode = Convert.ToInt32(hzItem[ClOrder.OrderCol.材料类别编码]);
            if (HzTypeCode == 14)
            {
                return 100;
            }
            else
            {
                if (HzTypeCode == 5)
                {
                    return 200;
                }
                else
                {
                    if (HzTypeCode == 3)
                    {
                        return 300;
                    }
                    else
                    {
                        return HzTypeCode;
                    }
                }
            }
        }

        /// <summary>
        /// Three-way comparison of doubles. A NaN fails both the equality and the greater-than
        /// test, so it yields -1.
        /// </summary>
        private int CompareValue(double value1, double value2)
        {
            if (value1 == value2)
            {
                return 0;
            }
            else
            {
                if (value1 > value2)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }

        public override int Compare(CDataRow c1, CDataRow c2)
        {
            CDataRow _row2 = c2;
            CDataRow _row1 = c1;
            if (_isDoDefaultOrder)
            {
                int result1;
                // The codes are compared as strings first. Codes such as "05" and "5" differ as
                // text but map to the same key, giving 0.
                if (_row1.HzItem[ClOrder.OrderCol.材料类别编码] != _row2.HzItem[ClOrder.OrderCol.材料类别编码]
                )
                {
                    result1 = GetDefaultOrder(_row1.HzItem).CompareTo(GetDefaultOrder(_row2.HzItem));
                    return result1;
                }
                else
                {
                    // When both rows have an Xmh or both lack one, Xmh decides,
                    // case-insensitively. Otherwise the row with the empty Xmh sorts after the
                    // other.
                    if (string.IsNullOrEmpty(_row1.Element.Xmh) == string.IsNullOrEmpty(_row2.Element.Xmh)
                    )
                    {
                        result1 = _objectCompare.Compare(_row1.Element.Xmh, _row2.Element.Xmh);
                        return result1;
                    }
                    else
                    {
                        result1 = string.IsNullOrEmpty(_row1.Element.Xmh) ? 1 : -1;
                        return result1;
                    }
                }
            }
            else
            {
                int result2;
                // With no order setting, every pair compares equal, before any category test, so
                // rows are not grouped by category in this mode.
                if (_order == null
                )
                {
                    result2 = 0;
                    return result2;
                }
                else
                {
                    if (_row1.HzItem[ClOrder.OrderCol.材料类别编码] != _row2.HzItem[ClOrder.OrderCol.材料类别编码]
                    )
                    {
                        result2 = GetDefaultOrder(_row1.HzItem).CompareTo(GetDefaultOrder(_row2.HzItem));
                        return result2;
                    }
                    else
                    {
                        object tempData1;
                        object tempData2;
                        object tempValue;
                        double cell1;
                        double cell2;
                        bool invalid;
                        if (string.IsNullOrEmpty(_row1.Element.Xmh) == string.IsNullOrEmpty(_row2.Element.Xmh)
                        )
                        {
                            tempData1 = _row1.GetData(_order.ColId);
                            tempData2 = _row2.GetData(_order.ColId);
                            // A 编码 column is compared as case-insensitive values; any other type
                            // is compared numerically.
                            if (_order.OrderType == ClOrder.OrderValueType.编码)
                            {
                                result2 = _objectCompare.Compare(tempData1, tempData2);
                                return result2;
                            }
                            else
                            {
                                tempValue = tempData1;
                                // A cell that is not a double counts as -1, so blank or text cells
                                // sort before every nonnegative number.
                                if (tempValue is double)
                                {
                                    cell1 = (double) tempValue;
                                }
                                else
                                {
                                    cell1 = -1;
                                }
                                tempValue = tempData2;
                                if (tempValue is double)
                                {
                                    cell2 = (double) tempValue;
                                }
                                else
                                {
                                    cell2 = -1;
                                }
                                result2 = CompareValue(cell1, cell2);
                                // On a numeric tie the default column decides, with the same -1
                                // rule for non-double cells.
                                invalid = result2 == 0;
                                if (invalid)
                                {
                                    tempData1 = _row1.GetData(_isDeOrder ? ClOrder.DefaultXjOrderCol : ClOrder.DefaultOrderCol);
                                    tempData2 = _row2.GetData(_isDeOrder ? ClOrder.DefaultXjOrderCol : ClOrder.DefaultOrderCol);
                                    result2 = CompareValue(
                                        tempData1 is double ? (double) tempData1 : -1,
                                        tempData2 is double ? (double) tempData2 : -1);
                                }
                                return result2;
                            }
                        }
                        else
                        {
                            result2 = string.IsNullOrEmpty(_row1.Element.Xmh) ? 1 : -1;
                            return result2;
                        }
                    }
                }
            }

        }

    }
}
