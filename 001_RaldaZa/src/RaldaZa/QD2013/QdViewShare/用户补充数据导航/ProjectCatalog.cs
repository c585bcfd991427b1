/*
 * Catalogs stays null until Init runs. Each Init replaces it with a fresh table from
 * GetMaterialCatalog.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 用户补充材料的目录（材料类别 CLLB），Init 时重读
    /// </summary>
    public class ProjectCatalog
    {
        public System.Data.DataTable Catalogs { get; private set; }

        public void Init()
        {
            Catalogs = new RaldaZa.QD2013.DataProcess.MaterialNavigationManager().GetMaterialCatalog();
        }
    }
}
