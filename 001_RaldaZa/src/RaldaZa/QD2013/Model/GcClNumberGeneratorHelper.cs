/*
 * The partial, disposable GcClNumberGenerator holds a counter and a formatter. It nests an
 * abstract rule that keeps a current number and a ClItem list and leaves ComputeNumber to
 * subclasses, plus a default rule and a registry keyed by string whose rules need a parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public partial class GcClNumberGenerator : IDisposable
    {
        private ClNumberCounter counter;
        private ClNumberFormatter formatter;

        internal abstract class ClNumberRule
        {
            private int currentNumber;
            private List<ClItem> items;

            internal abstract int ComputeNumber(ClItem item);
        }

        internal class DefaultClNumberRule : ClNumberRule
        {
        }

        internal class ClNumberRuleRegistry<TRule> : ClNumberRegistryBase where TRule : ClNumberRule, new()
        {
            protected Dictionary<string, TRule> Rules;
        }
    }
}
