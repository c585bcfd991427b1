/*
 * Holds an input string, a search value and a Matcher. For each string key it keeps a list of
 * replace rules, each giving an object value, a start index and a length.
 */
using System.Collections.Generic;

namespace RaldaZa.Framework.Core.Utils
{
    public class FastReplacer
    {
        private readonly string _mInput;
        private readonly string _mOldValue;

        private readonly Matching.Matcher _mMatcher;

        private readonly Dictionary<string, List<ReplaceRule>> _mRules;

        private class ReplaceRule
        {
            public object Value;
            public int Index;
            public int Length;
        }
    }
}
