namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The accuracy group of a kind of element (AccuracySetting.GetAccuracyRule).
    /// </summary>
    public static class AccuracyGroupNames
    {
        /// <summary>
        /// A kind's rules are in the group that carries the kind's name ("人工" for labour).
        /// </summary>
        public static string GetAccuracyGroupName(this string kind)
        {
            return kind;
        }
    }
}
