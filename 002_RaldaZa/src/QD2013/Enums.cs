namespace RaldaZa.QD2013
{
  /// <summary>
  /// Scope of a calculation request passed to ICalcer.Calc, running from the whole project down to
  /// single summary sections.
  /// </summary>
  public enum CalcType
  {
    Project,
    ActiveCatalog,
    Fbfx,
    DjCs,
    ZjCs,
    Qtf,
    Zjhz,
    Gshz
  }

  /// <summary>
  /// Returned by element change callbacks: None means nothing changed, and the other two report a
  /// change to the element itself or to other elements.
  /// </summary>
  public enum ElementChangeState
  {
    None,
    Changed,
    ChangedOther,

    /// <summary>
    /// A state flag (Element.ExistStateFlag): a change of this element that the other elements
    /// of its view take up (DataSetExtension.SetChangedForMe).
    /// </summary>
    ChangedForMe = 4
  }

}
