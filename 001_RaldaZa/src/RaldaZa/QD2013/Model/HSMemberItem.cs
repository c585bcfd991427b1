using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A cell of a conversion line (HLItem.LeftMemberItem, RightMemberItem, XmrgfValueMemberItem): its text and the
    /// values behind it (Tag, a TagValueItem).
    /// </summary>
    public class HSMemberItem
    {
        public string Text { get; set; }

        public object Tag { get; set; } = new TagValueItem();
    }

    /// <summary>
    /// The values behind a conversion line's cell, by key (XmTz.myKey, XmTz.XmTzKey in upper case).
    /// </summary>
    public class TagValueItem
    {
        public Dictionary<string, string> Value { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// A row of a conversion line's detail (HLItem.DataSource): the characteristic it takes (XMTZ), the one it counts
    /// with and the one it changes.
    /// </summary>
    public class HSMxItem
    {
        public TZMxInpor XMTZ { get; set; }

        public XmTzItem countDataSource { get; set; }

        public XmTzItem ischangeDatasource { get; set; }
    }

    /// <summary>
    /// The characteristic a conversion detail row takes.
    /// </summary>
    public class TZMxInpor
    {
        public XmTz XMTZ { get; set; }
    }

    public static class HsStringExtensions
    {
        /// <summary>
        /// A conversion value as a conversion line shows it: up to six decimals, no trailing zeros.
        /// </summary>
        public static string ToHSString(this double value)
        {
            return System.Math.Round(value, 6).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
