using RaldaZa.QD2013.ValuationBasis;

namespace RaldaZa.QD2013.计价依据.Actions
{
    /// <summary>
    /// 计价依据窗体中的操作
    /// Commands without a body of their own are carried out by the ValuationBasisForm that offers
    /// them (see DocumentViewExpansionAction.PerformAction).
    /// </summary>
    public abstract class ValuationBasisViewAction : DocumentViewExpansionAction<ValuationBasisForm>
    {
    }
}
