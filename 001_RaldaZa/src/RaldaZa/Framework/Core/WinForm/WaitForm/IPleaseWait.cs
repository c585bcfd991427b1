namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
    /// <summary>
    /// What a please-wait window lets the running work change: texts, progress, cancel.
    /// </summary>
    public interface IPleaseWait
    {
        void SetCaption(string pMessage);

        void SetDescription(string pDescription);

        void AppendDescription(string pAdditionalDescription, bool addLine = true);

        void SetProgressValue(int pValue);

        void Cancel();

        void SetTimer();

        void SetFlatStyle();
    }
}
