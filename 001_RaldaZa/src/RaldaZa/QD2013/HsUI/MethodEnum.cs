namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// How a ration's price is worked out after a unit-price conversion: from the library (定额), from the ration's own
    /// analysis (自定义定额).
    /// </summary>
    public enum MethodEnum
    {
        De = 0,
        DeCustom = 1,
    }
}
