/*
 * Carries the parent window, caption and text for a wait form as event data. Each property only
 * reads or writes its backing field, with no validation.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class WaitFormArgs : EventArgs
    {
        #region 私有字段

        /// <summary>
        /// Owner window for the wait form; it stays null unless a parent is assigned.
        /// </summary>
        private IWin32Window _parent;
        /// <summary>
        /// WaitForm窗体标题Caption
        /// </summary>
        private string _caption;
        /// <summary>
        /// WaitForm窗体显示文本
        /// </summary>
        private string _text;

        #endregion 私有字段

        #region 公共属性

        /// <summary>
        /// 父窗体
        /// </summary>
        public IWin32Window Parent { get => _parent; set => _parent = value; }

        /// <summary>
        /// WaitForm窗体标题Caption
        /// </summary>
        public string Caption { get => _caption; set => _caption = value; }

        /// <summary>
        /// WaitForm窗体显示文本
        /// </summary>
        public string Text { get => _text; set => _text = value; }

        #endregion 公共属性
    }
}
