namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The enterprise machine shift price (台班) price view: shows the row it is bound to.
    /// </summary>
    public class FrmMachinePriceTableView : EnterpriseDataView
    {
        public FrmMachinePriceTableView(bool shared) : base(shared)
        {
        }
    }
}
