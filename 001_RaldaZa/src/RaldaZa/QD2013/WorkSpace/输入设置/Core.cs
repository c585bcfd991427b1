namespace RaldaZa.QD2013.WorkSpace.输入设置
{
    /// <summary>
    /// Names the input settings keep their values under.
    /// </summary>
    public static class Core
    {
        /// <summary>
        /// The control-price settings (Kzjsz) of a set of setting items.
        /// </summary>
        public const string KzjszKey = "Kzjsz";
    }
}
