using System;
using System.Globalization;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// The expression calculators of the project calculation: DefaultParser works the fee and rule formulas out with
    /// the program's formula engine (CalcEngine), each name in a formula handed to the caller for its value.
    /// </summary>
    public static class ParserManager
    {
        private static ICalctor _defaultParser;

        /// <summary>
        /// The one calculator every project calculation shares (made on first use).
        /// </summary>
        public static ICalctor DefaultParser
        {
            get { return _defaultParser ?? (_defaultParser = new EngineCalctor()); }
        }

        /// <summary>
        /// ICalctor over CalcEngine.CalcEngine: a name that is no function of the engine takes the value getValue gives.
        /// </summary>
        private sealed class EngineCalctor : ICalctor, ICalctorChannel
        {
            private readonly CalcEngine.CalcEngine _engine = new CalcEngine.CalcEngine();
            private Func<string, double> _getValue;

            public EngineCalctor()
            {
                _engine.NameResolver = name => _getValue == null ? (object)null : _getValue(name);
            }

            public ICalctorChannel Channel
            {
                get { return this; }
            }

            public event EventHandler ScriptFunctionCalced;

            /// <summary>
            /// Forgets the names of the formula worked out last.
            /// </summary>
            public void ReInitialize()
            {
                _getValue = null;
            }

            public object Parse(string exp, Func<string, double> getValue)
            {
                if (string.IsNullOrWhiteSpace(exp))
                    return 0.0;
                _getValue = getValue;
                object value = _engine.Evaluate(exp);
                EventHandler calced = ScriptFunctionCalced;
                if (calced != null)
                    calced(this, EventArgs.Empty);
                return value;
            }
        }
    }
}
