using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// Values a rule names that come from the project rather than from the gathered values
    /// (CalcInfoStack.IsSpecialValueObj); this model has none, so no name gives one.
    /// </summary>
    public class SpecialValues
    {
        public bool GetDoubleValueByHashCode(Document document, int hashCode, out double value)
        {
            value = 0.0;
            return false;
        }
    }
}
