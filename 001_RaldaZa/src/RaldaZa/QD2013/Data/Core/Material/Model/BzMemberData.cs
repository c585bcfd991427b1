/*
 * Immutable value types for standard members: a price entry pairs two member names with a price, a
 * content entry pairs two category names, and the two list types collect them. Values are set only
 * in the constructors.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 标准成员价格: 两部分的成员名及其价格
    /// </summary>
    public class BzMemberPriceData
    {
        public BzMemberPriceData(string b1, string b2, double price)
        {
            this.B1 = b1;
            this.B2 = b2;
            this.Price = price;
        }

        public string B1 { get; private set; }
        public string B2 { get; private set; }
        public double Price { get; private set; }
    }

    /// <summary>
    /// 标准成员含量: 两部分的工程类别
    /// </summary>
    public class BzMemberHlData
    {
        public BzMemberHlData(string gclb1, string gclb2)
        {
            this.GCLB1 = gclb1;
            this.GCLB2 = gclb2;
        }

        public string GCLB1 { get; private set; }
        public string GCLB2 { get; private set; }
    }

    public class BzMemberPriceList : List<BzMemberPriceData>
    {
    }

    public class BzMemberHlList : List<BzMemberHlData>
    {
        /// <summary>
        /// 表示所有工程类别的名称
        /// </summary>
        public const string AllCatalogNames = "*";

        /// <summary>
        /// 管理含量类型 clType 适用于所有工程类别
        /// </summary>
        public void SetAllCatalogNames(double clType)
        {
            // The first part is the wildcard "*" and the second is clType as text from
            // double.ToString under the current culture, e.g. 2.0 becomes "2" and 1.5 becomes
            // "1.5".
            this.Add(new BzMemberHlData(AllCatalogNames, clType.ToString()));
        }
    }
}
