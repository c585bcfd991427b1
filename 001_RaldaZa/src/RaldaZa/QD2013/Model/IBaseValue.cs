namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Marks an element that carries a priced value (name, unit, quantity, price, total through
    /// IXmValue).
    /// </summary>
    public interface IBaseValue
    {
    }
}
