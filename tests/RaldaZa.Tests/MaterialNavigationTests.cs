using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.BaseNavigation;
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
    
        /// <summary>
        /// The material navigation window on the supplementary material library: the user picks a sub-class in the
        /// class tree, sees its materials and double-clicks one; the window hands that material on with its code,
        /// name, unit and price and quantity 1.
        /// </summary>
        [Fact]
        public void MaterialNavigationWindow_ListsTheMaterialsOfThePickedClass_AndHandsOnTheDoubleClickedOne()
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
                int steel = int.Parse(navigation.InsertMaterialCatalog("钢材", 0, navigation.GetMaxSortId() + 1));
                int shapes = int.Parse(navigation.InsertMaterialCatalog("型钢", steel, navigation.GetMaxSortId() + 1));
                Assert.True(navigation.InsertAtCustomMaterials(
                    new List<BaseModel>
                    {
                        new CustomCLB { ID = 1, CLBH = "BC1001", CLMC = "角钢", CLDW = "t", CLDJ = 4500m, CLLBID = shapes },
                        new CustomCLB { ID = 2, CLBH = "BC1002", CLMC = "钢板", CLDW = "t", CLDJ = 5200m, CLLBID = steel }
                    },
                    new List<BaseModel>()));

                using (MatNavigationFrm window = new MatNavigationFrm())
                {
                    List<CustomCLZC> handed = new List<CustomCLZC>();
                    window.AddCustomMat += handed.Add;
                    window.Init();
                    window.Show();

                    var classes = (TreeView)window.Controls.Find("tvClass", true).Single();
                    Assert.Equal("钢材", classes.Nodes[0].Text);
                    classes.SelectedNode = classes.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "型钢");
                    var materials = (TreeList)window.Controls.Find("tlRation", true).Single();
                    Assert.Equal(1, materials.Nodes.Count);

                    materials.FocusedNode = materials.FindNodeByFieldValue(ChildDataName.GljBh, "BC1001");
                    materials.FocusedColumn = materials.Columns[0];
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(materials, new object[] { EventArgs.Empty });

                    CustomCLZC picked = handed.Single();
                    Assert.Equal(new[] { "BC1001", "角钢", "t" }, new[] { picked.CLBH, picked.CLMC, picked.CLDW });
                    Assert.Equal(4500m, picked.CLDJ);
                    Assert.Equal(1m, picked.CLSL);
                    Assert.Same(picked, window.CustomCLZC);
                }
            }
            finally
            {
                GlobalData.MaterialDatabaseCustom.DbFile = oldDb;
            }
        }
    }
}
