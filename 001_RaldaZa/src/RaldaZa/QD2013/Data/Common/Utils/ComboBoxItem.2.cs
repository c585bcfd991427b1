/*
 * Pairs a display text with an object value in private fields.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 科氏下拉对象
    /// </summary>
    public class ComboBoxItem
    {
        private string _text;

        private object _value;
    }
}
