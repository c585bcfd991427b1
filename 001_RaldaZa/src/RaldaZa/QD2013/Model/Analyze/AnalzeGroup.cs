namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The groups of the analysis items.
    /// </summary>
    public static class AnalzeGroup
    {
        /// <summary>The group of the items the whole project is found from (附属工程).</summary>
        public const string ToFsgzItem = "Fsgz";

        /// <summary>
        /// Whether the item stands for a quantity (工程量): its configuration is a ZbGclItem.
        /// </summary>
        public static bool IsGclLiang(QdAnalzeItem item)
        {
            return item != null && item.Config is ZbGclItem;
        }
    }

    /// <summary>
    /// The state of an analysis item read back as a number (0 unknown, 1 closed, 2 open).
    /// </summary>
    public enum EleState
    {
        Unknow = 0,
        Close = 1,
        Open = 2,
    }

    /// <summary>
    /// Conversions of the analysis.
    /// </summary>
    public static class Helper
    {
        public static class Base
        {
            /// <summary>
            /// The whole number the text stands for, else the default.
            /// </summary>
            public static int Convert(string value, int defaultValue)
            {
                double number;
                return double.TryParse(value, out number) ? (int)number : defaultValue;
            }
        }
    }
}
