using System;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Runs an action of the main window (sign-in, sign-off, lock check) and keeps how it ended:
    /// IsExecSuccess is 0 when it failed with an exception, 1 when the action reported success
    /// (AppWorkspace.CloseAndExit), and is left as it was otherwise; the caller sets it back to -1.
    /// </summary>
    public static class TheadUtil
    {
        public static int IsExecSuccess = -1;

        /// <summary>
        /// True while ExecInAction runs its action.
        /// </summary>
        public static bool IsInTheadExec { get; private set; }

        public static void ExecInAction(Action action)
        {
            IsInTheadExec = true;
            try
            {
                action();
            }
            catch (Exception e)
            {
                IsExecSuccess = 0;
                Console.WriteLine(e);
            }
            finally
            {
                IsInTheadExec = false;
            }
        }
    }
}
