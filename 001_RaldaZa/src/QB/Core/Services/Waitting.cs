using System;

namespace QB.Core
{
    /// <summary>
    /// Runs a step of a long evaluation.
    /// </summary>
    public static class Waitting
    {
        public static void RunFun(Action action)
        {
            action();
        }
    }
}
