using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The level of a message an operation left (MyGcLogInfo.Logs).
    /// </summary>
    public enum eFormResultLevel
    {
        Info,
        Warring,
        Error,
    }

    /// <summary>
    /// One message an operation left: its text and level.
    /// </summary>
    [Serializable]
    public class FormResult
    {
        public eFormResultLevel Level { get; set; }

        /// <summary>
        /// The message text.
        /// </summary>
        public string FormName { get; set; }
    }
}
