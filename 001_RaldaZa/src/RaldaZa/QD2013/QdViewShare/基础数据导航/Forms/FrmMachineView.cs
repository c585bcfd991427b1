namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The enterprise machine (机械) price view: shows the row it is bound to.
    /// </summary>
    public class FrmMachineView : EnterpriseDataView
    {
        public FrmMachineView(bool shared) : base(shared)
        {
        }
    }
}
