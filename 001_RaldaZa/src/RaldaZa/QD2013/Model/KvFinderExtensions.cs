namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The values KvMatch reads from a finder or an analysed element: a field's value as text,
    /// and for a pair of fields "1" when both have the same value, "0" otherwise.
    /// </summary>
    public static class KvFinderExtensions
    {
        public static string GetValue(this IKvFinder finder, string name)
        {
            object value;
            return finder.FindValue(name, out value) && value != null ? value.ToString() : null;
        }

        public static string GetValue(this IKvFinder finder, string fw1, string fw2)
        {
            return SameValue(finder.GetValue(fw1), finder.GetValue(fw2));
        }

        public static string GetFieldValue(this IAnalzeElement element, string name)
        {
            var value = element.GetExtPropValue(name);
            return value == null ? null : value.ToString();
        }

        public static string GetFwFieldValue(this IAnalzeElement element, string fw1, string fw2)
        {
            return SameValue(element.GetFieldValue(fw1), element.GetFieldValue(fw2));
        }

        static string SameValue(string value1, string value2)
        {
            return value1 != null && value1 == value2 ? "1" : "0";
        }
    }
}
