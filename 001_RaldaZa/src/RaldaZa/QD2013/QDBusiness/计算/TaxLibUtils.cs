namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// Formula conversions of the tax library.
    /// </summary>
    public static class TaxLibUtils
    {
        /// <summary>
        /// A measure formula as the calculator works it out: the formula itself, its first "[code]" material reference
        /// given as clcode; the project's coefficient xs is applied by the rules that read it, not here.
        /// </summary>
        public static string Js_21_12_9_Formula(string formula, out string clcode, double xs)
        {
            clcode = "";
            if (string.IsNullOrEmpty(formula))
            {
                return formula;
            }
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(formula, @"\[([^\]]+)\]");
            if (match.Success)
            {
                clcode = match.Groups[1].Value;
            }
            return formula;
        }
    }
}
