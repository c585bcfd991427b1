using RaldaZa.QD2013.Model;

namespace RaldaZa.Data.Winform.Common
{
    /// <summary>
    /// 提示框
    /// </summary>
    public static class MessageDxUtil
    {
        /// <summary>
        /// 以错误图标的提示框显示 message
        /// </summary>
        public static void ShowError(string message)
        {
            CJFormInit.ShowError(message);
        }
    }
}
