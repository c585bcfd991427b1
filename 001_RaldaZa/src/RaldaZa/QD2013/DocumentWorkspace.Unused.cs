namespace RaldaZa.QD2013
{
    // Fields of DocumentWorkspace that nothing reads or sets, moved here unchanged: their types
    // (a price-info form and the automatic calculation view and model of another version) don't
    // compile yet, and the start needs DocumentWorkspace. This file joins the build with them.
    public partial class DocumentWorkspace
    {
        private RaldaZa.QD2013.WorkSpace.Forms.ProjectPriceInfoFrm _projectPriceInfoFrm;
        private RaldaZa.QD2013.QdViewShare.自动计算.AutoCalcView _autoCalcView;
        private RaldaZa.QD2013.QDBusiness.自动计算.AutoCalcModel _autoCalcModel;
    }
}
