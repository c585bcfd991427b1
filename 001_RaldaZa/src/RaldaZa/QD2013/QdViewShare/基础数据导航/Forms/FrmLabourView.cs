namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The enterprise labour (人工) price view: shows the row it is bound to.
    /// </summary>
    public class FrmLabourView : EnterpriseDataView
    {
        public FrmLabourView(bool shared) : base(shared)
        {
        }
    }
}
