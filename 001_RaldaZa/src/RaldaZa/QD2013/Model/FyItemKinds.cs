namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The kinds of value a fee row or a calculation formula asks an element for by the number of the kind as text
    /// (ProjectCalctor.GetElementPropValue): the element's material total tag, and the kind of that tag.
    /// </summary>
    public enum FyItemKinds
    {
        XmDalrenorClTotalCalcedTag,
        XmDalrenorClTotalCalcedFlag_TagTye
    }
}
