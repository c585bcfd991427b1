namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Reads the choose values of the other-fee tree ("True"/"False" texts).
    /// </summary>
    public static class ZyxmProcess
    {
        /// <summary>
        /// Whether the value text says chosen.
        /// </summary>
        public static bool GetOnlyChosedValue(string value)
        {
            bool chosen;
            return bool.TryParse(value, out chosen) && chosen;
        }

        /// <summary>
        /// Whether the value text is a choose value at all ("True" or "False").
        /// </summary>
        public static bool GetIsFyZmsl(string value)
        {
            bool chosen;
            return bool.TryParse(value, out chosen);
        }
    }
}
