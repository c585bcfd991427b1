/*
 * Holds process-wide calculation settings: a zeroed default GcCalcWsRule, an optional scoped rule,
 * and three boolean flags, one of which (FixDoubleError20170905) picks the rounding method in
 * GcMath. Callers pair BeginLockWsRule with EndLockWsRule. Between them CurWsRule returns a fresh
 * zeroed rule, and outside them it falls back to the lazily created default.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public class GcCalcWsRule
    {
        public int WsZhdj;
        public int WsGcl;
        public int WsGczj;
        public int WsXmhj;
        public int WsFycxhj;
        public int WsZhdjfycxhj;
        public int WsHltotal;
        public int WsHlhj;
        public int WsHldj;
        public int WsHlSl;
        public int WsQtxmhj;
        public int WsJghshj;

        /// <summary>
        /// Sets all twelve fields back to 0; both the default rule and each new scoped rule start
        /// from this state.
        /// </summary>
        public void Reset()
        {
            WsZhdj = 0;
            WsGcl = 0;
            WsGczj = 0;
            WsXmhj = 0;
            WsFycxhj = 0;
            WsZhdjfycxhj = 0;
            WsHltotal = 0;
            WsHlhj = 0;
            WsHldj = 0;
            WsHlSl = 0;
            WsQtxmhj = 0;
            WsJghshj = 0;
        }
    }

    /// <summary>
    /// 工程全局计算设置，外联工程可设置相应计算方式，如何时计算小计，会影响表达式的函数如SUM, DIV等
    /// </summary>
    public static class GcDefaultSetting
    {
        static GcCalcWsRule _defWsRule;
        static GcCalcWsRule _curWsRule;
        public static GcCalcWsRule DefWsRule
        {
            get
            {
                if (_defWsRule == null)
                {
                    _defWsRule = new GcCalcWsRule();
                    _defWsRule.Reset();
                }
                return _defWsRule;
            }
        }

        public static GcCalcWsRule CurWsRule
        {
            // _curWsRule is null outside a Begin/End pair, so reads then get the shared default
            // instance.
            get { return _curWsRule ?? DefWsRule; }
        }

        /// <summary>
        /// Clears the default rule and the three flags but leaves any rule set by BeginLockWsRule
        /// in place.
        /// </summary>
        public static void Reset()
        {
            DefWsRule.Reset();
            FixDoubleError20170905 = false;
            FixDoubleError20171201 = false;
            FixDoubleErrorShjghj = false;
        }
        static int _wsRuleLock;

        /// <summary>
        /// The lock is entered before _curWsRule is replaced, and EndLockWsRule clears it before
        /// exiting, so the swap happens only inside the locked span.
        /// </summary>
        public static void BeginLockWsRule()
        {
			LockUtils.EnterLock(ref _wsRuleLock);

            _curWsRule = new GcCalcWsRule();
            _curWsRule.Reset();
        }
        public static void EndLockWsRule()
        {
            _curWsRule = null;
			LockUtils.ExitLock (ref _wsRuleLock);
        }
        /// <summary>
        /// Fixed at false, with no setter.
        /// </summary>
        public static bool DisableCalcWsRule { get { return false; } }
        public static bool FixDoubleError20170905 { get; set; }
        public static bool FixDoubleError20171201 { get; set; }
        public static bool FixDoubleErrorShjghj { get; set; }
    }
}
