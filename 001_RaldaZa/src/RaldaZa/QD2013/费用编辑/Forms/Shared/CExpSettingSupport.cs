using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.费用编辑.Forms.Shared
{
    /// <summary>
    /// The signs an expression of the fee pages is split at.
    /// </summary>
    public static class SplitConsts
    {
        /// <summary>
        /// The terms of a sum are split at the plus sign (either width).
        /// </summary>
        public static readonly char[] PlusSymbol = { '+', '＋' };
    }

    /// <summary>
    /// Checking the terms of a fee expression.
    /// </summary>
    public static class CalcPara
    {
        private static readonly Regex Operand = new Regex(@"\[[^\]]*\]|[A-Za-z_\u4e00-\u9fa5][A-Za-z0-9_\u4e00-\u9fa5\.]*");

        /// <summary>
        /// Whether the term is an arithmetic expression of numbers, names and bracketed names ([名称]);
        /// an empty term is not.
        /// </summary>
        public static bool CanCompile(string term)
        {
            if (string.IsNullOrWhiteSpace(term))
                return false;
            string numeric = Operand.Replace(term, "1").Replace('×', '*').Replace('÷', '/');
            try
            {
                new global::CalcEngine.CalcEngine().Parse(numeric);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
