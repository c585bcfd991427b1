/*
 * Holds the option and callback types for simple expression handling, plus a set of reserved
 * words.
 */
using System.Collections.Generic;

namespace RaldaZa.Framework.Extension
{
    public static class SimpleExpUtils
    {

        #region class: SimpleExpOption

        public class SimpleExpOption
        {

            public bool VarHasToken2 { get; set; }

        }

        /// <summary>
        /// Returns a bool and can hand a variable's value back through the ref argument.
        /// </summary>
        public delegate bool GetVarValueFunction(string varName, ref string value);

        #endregion

        #region Ptn (内部)

        /// <summary>
        /// Uses the default ordinal comparer, so "True" does not count as reserved.
        /// </summary>
        static HashSet<string> ReservedLetters = new HashSet<string>(new string[] { "true", "false" });

        #endregion
    }
}
