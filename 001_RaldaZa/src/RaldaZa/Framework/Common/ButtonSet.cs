namespace RaldaZa.Framework.Common
{
    public partial class FlexibleMessageBox
    {
        /// <summary>
        /// The buttons a message box shows.
        /// </summary>
        private enum ButtonSet
        {
            OK,
            OKCancel,
            AbortRetryIgnore,
            YesNoCancel,
            YesNo,
            RetryCancel,
        }
    }
}
