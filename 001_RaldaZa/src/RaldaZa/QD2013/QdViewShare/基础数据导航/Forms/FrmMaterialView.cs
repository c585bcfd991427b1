namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The enterprise material (材料) price view: shows the row it is bound to.
    /// </summary>
    public class FrmMaterialView : EnterpriseDataView
    {
        public FrmMaterialView(bool shared) : base(shared)
        {
        }
    }
}
