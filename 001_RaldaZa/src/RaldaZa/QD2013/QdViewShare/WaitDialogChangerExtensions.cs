/*
 * Lets a caller choose with one flag whether text goes to a wait dialog's caption or to its
 * description.
 */
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.QdViewShare
{
    public static class WaitDialogChangerExtensions
    {
        /// <summary>
        /// 等待窗口显示 text：asCaption 时作标题，否则作说明
        /// </summary>
        public static void ChangeText(this IWaitDialogChanger wait, string text, bool asCaption)
        {
            // A null wait throws, since the call goes straight to it.
            if (asCaption)
                wait.SetCaption(text);
            else
                wait.SetDescription(text);
        }
    }
}
