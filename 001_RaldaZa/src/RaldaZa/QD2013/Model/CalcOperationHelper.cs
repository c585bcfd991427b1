/*
 * Lets whoever holds the fee calculation script be told, through a static event, to restore it.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 计算脚本：取消定额强制取费后，恢复原来的取费计算脚本
    /// </summary>
    public static class CalcOperationHelper
    {
        /// <summary>
        /// 要恢复计算脚本时发生（由持有脚本者订阅）
        /// </summary>
        public static event Action ScriptRestoring;

        public static void RestoreScript()
        {
            // With no subscribers, nothing happens.
            ScriptRestoring?.Invoke();
        }
    }
}
