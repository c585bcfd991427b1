namespace 费用编辑.Forms
{
    /// <summary>
    /// An open fee view (BaseFeeFormExpansion) as the fee actions (FeeViewAction&lt;T&gt;) type it.
    /// </summary>
    public interface IBaseFeeFormExpansion : RaldaZa.QD2013.IBaseExpansionView
    {
    }
}
