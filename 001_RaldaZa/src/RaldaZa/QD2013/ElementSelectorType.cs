namespace RaldaZa.QD2013
{
    /// <summary>
    /// Which elements IElementSelector.SelectElementsAs takes; no caller names a value yet.
    /// </summary>
    public enum ElementSelectorType
    {
    }
}
