/*
 * Typed name/value access over an element list: read with an out result or a default, and write by
 * name.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IGcKeyValueList : IElementList
    {
        bool GetValueAs<TValue>(string name, out TValue newvalue);
        TValue GetValueAs<TValue>(string name, TValue defValue);
        void SetValueAs<TValue>(string name, TValue value);
    }
}
