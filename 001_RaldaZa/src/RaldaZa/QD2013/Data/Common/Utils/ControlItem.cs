/*
 * Holds a text and a value of any type for a control item; ToString returns Text, so a list
 * control shows the text while code reads Value.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 控件的Item
    /// </summary>
    public class ControlItem
    {
        string _Text = null;

        /// <summary>
        /// Item的Text
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        private object _Value = null;

        /// <summary>
        /// Item的Value
        /// </summary>
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public override string ToString()
        {
            // Null until Text is set.
            return this.Text;
        }
    }
}
