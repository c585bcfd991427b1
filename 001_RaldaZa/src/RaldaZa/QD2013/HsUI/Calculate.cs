namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// Codes the conversion forms work out.
    /// </summary>
    public static class Calculate
    {
        /// <summary>
        /// The number of a material as its coefficient code (材料类别码) makes it: the code after the material's number
        /// ("8021905" with "A" is "8021905A"); the plain number without a code.
        /// </summary>
        public static string CreateEditingMeterialKindEffectBH(string lb, string bh)
        {
            return string.IsNullOrEmpty(lb) ? bh : bh + lb;
        }
    }
}
