using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Modular;
using RaldaZa.QD2013.QDCommon;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 材料导航（MaterialNavigationManager）在用户补充材料库上：类别、材料与其组成物的存取
    /// </summary>
    public class MaterialNavigationTests
    {
        [Fact]
        public void SupplementaryMaterial_KeptWithItsComponentsUnderItsCatalog_WhichStaysWhileItHoldsMaterials()
        {
            string customDb = RationDataEngineTests.NewDb(
                "create table CLLB (ID integer, LBMC text, CLLB1 text, LBBM text, ParentID integer, Sort integer)",
                "create table CustomCLB (ID integer, CLDLBID integer, CLLBID integer, Sort integer, CLBH text, CLINFOBH text, CLMC text, CLDW text, CLGG text, PP text, CLDJ numeric, LBMC text, CLLB text, PYM text, RegDate text, ModDate text, IsDel text, BZ text)",
                "create table CustomCLZC (ID integer, ParentID integer, HL numeric, Sort integer, CLBH text, CLMC text, CLGG text, CLDW text, CLDJ numeric, CLHJ numeric, CLLB text, PP text, CLSL numeric, CLINFOBH text, BZ text)");
            string oldDb = GlobalData.MaterialDatabaseCustom.DbFile;
            GlobalData.MaterialDatabaseCustom.DbFile = customDb;
            Constant.IsNeedMeachingMaterial = false;
            try
            {
                MaterialNavigationManager navigation = new MaterialNavigationManager();
                int catalog = int.Parse(navigation.InsertMaterialCatalog("钢材", 0, navigation.GetMaxSortId() + 1));
                Assert.True(navigation.InsertAtCustomMaterials(
                    new List<BaseModel> { new CustomCLB { ID = 1, CLBH = "BC1001", CLMC = "角钢", CLDW = "t", CLDJ = 4500m, CLLBID = catalog } },
                    new List<BaseModel> { new CustomCLZC { ParentID = 1, CLBH = "C01", CLMC = "钢板", CLDW = "t", CLSL = 1.02m } }));

                CustomCLB kept = new MaterialNavigationManager().GetCustomCl().Single();
                Assert.Equal("角钢", kept.CLMC);
                Assert.Equal(4500m, kept.CLDJ);
                Assert.Equal(catalog, kept.CLLBID);
                Assert.Equal("钢板", navigation.GetMaterialPartData("BC1001").Rows[0]["CLMC"]);

                Assert.False(navigation.DeleteMaterialCatalog(catalog));
                Assert.True(navigation.DeleteCustomMaterial(new List<BaseModel> { kept }));
                Assert.Empty(navigation.GetCustomClZc());
                Assert.True(navigation.DeleteMaterialCatalog(catalog));
            }
            finally
            {
                GlobalData.MaterialDatabaseCustom.DbFile = oldDb;
            }
        }
    }
}
