/*
 * Name and value holder whose properties read and write their backing fields directly, with no
 * checks, so null is accepted for either.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 控件信息类
    /// </summary>
    public class ControlItem
    {
        private string _name;
        private object _value;

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public object Value
        {
            get { return this._value; }
            set { this._value = value; }
        }
    }
}
