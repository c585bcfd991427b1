namespace RaldaZa.QD2013
{
    /// <summary>
    /// A view from which other dialogs can take the elements selected in its tree
    /// (BillQuantityForm, EquipmentSummaryForm, BaseFeeFormExpansion).
    /// </summary>
    public interface IElementSelector
    {
    }
}
