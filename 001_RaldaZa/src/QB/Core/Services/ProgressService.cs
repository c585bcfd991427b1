using System;

namespace QB.Core.Services
{
    /// <summary>
    /// 进度服务: an evaluation's long step is posted here under a title with the message that says
    /// what to run; the shell's progress window takes it (Posted). A warning is shown at once.
    /// </summary>
    public class ProgressService
    {
        /// <summary>
        /// Raised with the title and the message of each posted step.
        /// </summary>
        public event Action<string, object> Posted;

        public void Message(string title, object message)
        {
            QB.Core.Common.LogHelper.Debug("Progress", title);
            Action<string, object> posted = Posted;
            if (posted != null)
            {
                posted(title, message);
            }
        }

        /// <summary>
        /// A warning titled title: show shows it.
        /// </summary>
        public void Error(string title, Action show)
        {
            QB.Core.Common.LogHelper.Debug("Progress", title);
            show();
        }
    }

    /// <summary>
    /// 标价偏差's step: the chosen datum price and whether to count statistically.
    /// </summary>
    public class CompareBjpcMessage
    {
        public decimal InitSelectedPrice { get; set; }

        public bool Statistical { get; set; }
    }
}
