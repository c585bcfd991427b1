/*
 * Pairs a display text with a value of any type for a combo box; because ToString is overridden,
 * controls that show items through ToString display Text.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// ComboBox各项
    /// </summary>
    public class ComboBoxItem
    {
        string _Text = null;

        /// <summary>
        /// 下拉框项的显示值。
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        private object _Value = null;

        /// <summary>
        /// 下拉框项对应的Value值。
        /// </summary>
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public override string ToString()
        {
            // Returns null while Text is unset.
            return this._Text;
        }
    }
}
