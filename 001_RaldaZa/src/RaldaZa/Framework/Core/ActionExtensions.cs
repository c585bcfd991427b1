namespace RaldaZa.Framework.Core
{
    using System;

    public static class ActionExtensions
    {
        /// <summary>
        /// Runs the action; a fault in it is written to the log instead of reaching the caller.
        /// </summary>
        public static void SafeInvoke(this Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                LogHelper.WriteExMessage(ex.ToString());
            }
        }
    }
}
