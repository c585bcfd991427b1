/*
 * Tests the ration and material data engines and the ration and listing navigation managers, each
 * against a throwaway SQLite file. NewDb and OpenListingLibrary build a file with a unique name
 * from the given statements and close it, so every engine call opens the file by its path alone.
 * The navigation helpers then point program-wide settings at that file: GlobalData's ration
 * libraries and QdDataCenter's resource libraries. These settings are shared state, so each helper
 * resets them before adding its own library, and a test sees only the file it built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Modular;
using RaldaZa.QD2013.QD2016MODEL;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 分部分项（清单、定额）命令与它们所靠的定额、材料数据引擎
    /// </summary>
    public class RationDataEngineTests
    {
        internal static string NewDb(params string[] creates)
        {
            // The program's start opens its own user libraries: a test's library is set after it.
            AppStart.Init(null);
            // The "N" format gives 32 hex digits without hyphens, so each call gets a new file and
            // no two tests share a database.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-ration-" + Guid.NewGuid().ToString("N") + ".db");
            SqLiteDbHelper helper = new SqLiteDbHelper(path);
            foreach (string sql in creates)
                helper.ExecuteNonQuery(sql);
            // The helper is closed before the path is returned, so the engines under test open the
            // file themselves from the path.
            helper.Close();
            return path;
        }

        /// <summary>
        /// Each header differs from the form "ExpQueryPath=C:\…;ExpQueryCondition=custom" in one
        /// part only: the path key, the drive, or the condition key. Both engines answer every one
        /// of them with an empty string and code 1.
        /// </summary>
        [Theory]
        [InlineData("Path=C:\\r.db;ExpQueryCondition=custom")]
        [InlineData("ExpQueryPath=D:\\r.db;ExpQueryCondition=custom")]
        [InlineData("ExpQueryPath=C:\\r.db;ExpQueryKey=1")]
        public void RationEngineGetData_RejectedHeader_GivesCodeOneAndNothing(string header)
        {
            int code;
            Assert.Equal(string.Empty, new RationDataEngine().GetData(header, out code));
            Assert.Equal(1, code);
            Assert.Equal(string.Empty, new MaterialDataEngine().GetData(header, out code));
            Assert.Equal(1, code);
        }

        [Fact]
        public void RationEngine_StandardLibrary_FindsRationsByNameKeyOrConditionAndTheirContents()
        {
            // Two rations sit in catalog 7. The ration with ID 1 has two content rows (PARENT_ID
            // 1), and the other has none.
            string path = NewDb(
                "create table Ration (ID integer, RATCATID integer, BH text, MC text, DW text, CONDITION text)",
                "create table rationcontent (ID integer, PARENT_ID integer, CLBH text, CLTYPE text)",
                "insert into Ration values (1, 7, 'A1-1', '挖土方', 'm3', '人工')",
                "insert into Ration values (2, 7, 'A1-2', '回填土', 'm3', '机械')",
                "insert into rationcontent values (10, 1, 'C01', '主材')",
                "insert into rationcontent values (11, 1, 'C02', '材料')");
            RationDataEngine engine = new RationDataEngine();

            // The name lookup is exact, and the key lookup matches part of a name ("回填" in "回填土").
            // The custom condition matches the CONDITION column, where only the second ration
            // holds "机械".
            Assert.Equal("A1-1", engine.GetRationDataByMc(path, "挖土方").Rows[0]["BH"]);
            Assert.Equal("A1-2", engine.GetRationDataLikeKey(path, "回填").Rows[0]["BH"]);
            Assert.Equal("A1-2", engine.GetRationDataByCustomCondition(path, "机械").Rows[0]["BH"]);
            // The ration id is passed as text, and both content rows whose PARENT_ID is 1 come
            // back.
            Assert.Equal(2, engine.GetRationContentByDeId(path, "1").Rows.Count);
        }

        [Fact]
        public void RationEngine_CustomLibrary_KeepsRationsAndDeletesThemWithTheirContents()
        {
            // These are the custom library's tables: rations, their contents, main-material
            // contents keyed by ParentId, and the ration catalog. ID is an integer primary key, so
            // SQLite assigns it on insert.
            string path = NewDb(
                "create table CustomRation (ID integer primary key, Idx integer, BH text, MC text, DW text, RGF numeric, CLF numeric, JXF numeric, DJ numeric, ZHJ numeric, PYM text, RCID integer, Workid integer, Descr text, dwxs integer, jbdw text, BZ text, LB text, GZNR text)",
                "create table CustomRationContent (ID integer primary key, RatID integer, MatBH text, Idx integer, ZC text, HL numeric, ClMc text, ClGg text, ClDw text, ClDj numeric, ClLb text, CLINFOBH text, CLHJ numeric, PP text)",
                "create table CustomRationContentZc (ID integer primary key, RatID integer, MatBH text, Idx integer, ZC text, HL numeric, ClMc text, ClGg text, ClDw text, ClDj numeric, ClLb text, CLINFOBH text, CLHJ numeric, PP text, ParentId integer)",
                "create table RationCatalog (ID integer, Idx integer, name text, ParentID integer)");
            RationDataEngine engine = new RationDataEngine();

            // The ration goes in without an ID. The one read back carries the ID the database
            // assigned, and the content row inserted next links to it through RatID.
            Assert.True(engine.ReplaceRations(path, new List<BaseModel> { new CustomRation { BH = "B-1", MC = "自编", RCID = 3 } }, ""));
            CustomRation ration = (CustomRation)Assert.Single(engine.GetCustomRationData(path));
            Assert.Equal("自编", ration.MC);
            Assert.True(engine.InsertRationContents(path, new List<BaseModel> { new CustomRationContent { RatID = ration.ID, MatBH = "C01", HL = 1.5m } }));
            Assert.Equal(1.5m, ((CustomRationContent)Assert.Single(engine.GetCustomRationContentData(path))).HL);
            // The detail query takes the ration's ID as text and returns that ration's content
            // rows.
            Assert.Equal("C01", engine.GetCustomRationDetailData(path, ration.ID.ToString()).Rows[0]["MatBH"]);

            ration.MC = "改名";
            Assert.True(engine.UpdateRation(path, ration));
            Assert.Equal("改名", ((CustomRation)engine.GetCustomRationData(path)[0]).MC);

            // Deleting the ration also removes its content row, so both lists read empty
            // afterwards. An id that is not a number answers false.
            Assert.True(engine.DeleteRations(path, ration.ID.ToString()));
            Assert.Empty(engine.GetCustomRationData(path));
            Assert.Empty(engine.GetCustomRationContentData(path));
            Assert.False(engine.DeleteRations(path, "x"));

            // An empty catalog gives 0 under parent -1. InsertRationCatalog answers "6" for its
            // row, and after it the largest sort under parent -1 reads 2.
            Assert.Equal(0, engine.GetMaxSortId(path, -1));
            Assert.Equal("6", engine.InsertRationCatalog(path, "土方", 5, 2));
            Assert.Equal(2, engine.GetMaxSortId(path, -1));
        }

        [Fact]
        public void MaterialEngine_PartsOfAMaterial_FoundByCodeOrById()
        {
            // Material 4 (code P01) has two parts. The part whose PARENT_ID is 5 belongs to no
            // material in the table and must not be counted.
            string path = NewDb(
                "create table Material (ID integer, CLBH text, CLMC text)",
                "create table MaterialPart (ID integer, PARENT_ID integer, CLBH text)",
                "insert into Material values (4, 'P01', '砂浆')",
                "insert into MaterialPart values (1, 4, 'C01')",
                "insert into MaterialPart values (2, 4, 'C02')",
                "insert into MaterialPart values (3, 5, 'C03')");
            MaterialDataEngine engine = new MaterialDataEngine();

            // The lookup by code and the lookup by ID give the same two parts, C01 and C02.
            Assert.Equal(2, engine.GetMaterialPartData(path, "P01").Rows.Count);
            Assert.Equal(2, engine.GetMaterialPartData(path, 4).Rows.Count);
            Assert.Equal("砂浆", engine.GetMaterialData(path, "P01").Rows[0]["CLMC"]);
        }


        /// <summary>
        /// This is the full column list of a standard Ration table. Tests build the table from it
        /// so that every column exists, while their inserts fill only ID, RATCATID, BH, MC and
        /// TYPE.
        /// </summary>
        internal const string RationColumns = "ID integer, RATCATID integer, BH text, MC text, HASH text, DW text, RATE text, BASEPRICE text, RGF text, CLF text, JXF text, GLF text, LRF text, RGRATE text, JXRATE text, JKF text, ZJF text, PZSFJSF text, ZRR text, JSS text, SHR text, TYPE text, CONDITION text, NOTE text, K text, NEWP text, PARENT text, REMARK1 text, REMARK2 text, REMARK3 text";

        /// <summary>
        /// 一个标准定额库（专业“土建”）与一个自定义定额库，按程序的全局库设置接上定额导航
        /// </summary>
        internal static RationNavigationManager NewRationNavigation(string standardDb, string customDb)
        {
            // The ration libraries are program-wide. Clearing them first drops whatever AppStart
            // or an earlier test registered, so the manager sees only this standard file.
            GlobalData.RationDatabase.Clear();
            GlobalData.RationDatabase.Add(new BaseLibrary { Path = standardDb, Specialty = "土建" });
            GlobalData.RationDatabaseCustom.DbFile = customDb;
            return new RationNavigationManager("土建") { ApplyJxzx = false };
        }

        [Fact]
        public void RationNavigation_FirstRationOfACode_PrefersTheRationTypeAndKnowsItsSpecialty()
        {
            // Code A1-1 has a row of TYPE 材 before a row of TYPE 定, while code A1-9 has only a 材
            // row.
            string standardDb = NewDb("create table Ration (" + RationColumns + ")",
                "insert into Ration (ID, RATCATID, BH, MC, TYPE) values (1, 2, 'A1-1', '水泥', '材')",
                "insert into Ration (ID, RATCATID, BH, MC, TYPE) values (2, 2, 'A1-1', '挖土方', '定')",
                "insert into Ration (ID, RATCATID, BH, MC, TYPE) values (3, 2, 'A1-9', '砂', '材')");
            RationNavigationManager navigation = NewRationNavigation(standardDb, "");

            // The 材 row of A1-1 has the lower ID, yet the first ration is the 定 row, 挖土方. A1-9 has
            // no 定 row, so its only row, 砂, is taken.
            Assert.Equal("挖土方", navigation.GetFirstRationData("A1-1").RationMc);
            Assert.Equal("砂", navigation.GetFirstRationData("A1-9").RationMc);
            // GetRationDataByBh1 finds nothing for a code held only by a 材 row. A code absent from
            // the standard library, with no custom file set, gives an empty list.
            Assert.Null(navigation.GetRationDataByBh1("A1-9"));
            Assert.Empty(navigation.GetRationData("B-1", false));

            string specialty;
            // Both rows of A1-1 come back. The specialty comes from the library they were found
            // in, which NewRationNavigation set to 土建, and it appears on the out value and on
            // every row.
            List<RationData> found = navigation.GetRationInfoByBh("A1-1", out specialty);
            Assert.Equal(2, found.Count);
            Assert.Equal("土建", specialty);
            Assert.All(found, p => Assert.Equal("土建", p.SpecialtyName));
        }

        [Fact]
        public void RationNavigation_InsertRations_NumbersTheItemsAfterTheLargestSortAndStoresThem()
        {
            // The catalog row with ID 1 has Idx 4 under parent -1; this is the largest sort the
            // inserted item must follow.
            string customDb = NewDb(
                "create table CustomRation (ID integer primary key, Idx integer, BH text, MC text, DW text, RGF numeric, CLF numeric, JXF numeric, DJ numeric, ZHJ numeric, PYM text, RCID integer, Workid integer, Descr text, dwxs integer, jbdw text, BZ text, LB text, GZNR text)",
                "create table RationCatalog (ID integer, Idx integer, name text, ParentID integer)",
                "insert into RationCatalog values (1, 4, '土方', -1)");
            RationNavigationManager navigation = NewRationNavigation("", customDb);
            // The project UID is global, and it leads the GCLB_ID the manager gives the item.
            GlobalData.ProjectInfo.ProjectUID = "P";
            RationModel item = new RationModel { BH = "B-1", MC = "自编子目" };

            // The item goes under parent -1 in ration catalog 3. The manager fills the item's own
            // fields and also stores it as a custom ration.
            Assert.True(navigation.InsertRations(new List<XmItem> { item }, -1, 3));
            Assert.Equal("P-1-4", item.GCLB_ID);
            // SortId 5 is the catalog's largest Idx, 4, plus one.
            Assert.Equal(5, item.SortId);
            Assert.Equal(-1, item.PARENT_ID);
            Assert.Equal(3, item.RATCATID);
            CustomRation stored = (CustomRation)Assert.Single(navigation.GetCustomRationData());
            Assert.Equal("自编子目", stored.MC);
            // The ration catalog passed to InsertRations is stored as the custom ration's RCID.
            Assert.Equal(3, stored.RCID);
            // An empty list stores nothing and answers false.
            Assert.False(navigation.InsertRations(new List<XmItem>()));
        }


        /// <summary>
        /// 一个按程序建表脚本建的清单库，作为打开的自定义清单库接上清单导航
        /// </summary>
        internal static string OpenListingLibrary(params string[] sqls)
        {
            AppStart.Init(null);
            string path = Path.Combine(Path.GetTempPath(), "raldaza-listing-" + Guid.NewGuid().ToString("N") + ".db");
            SqLiteDbHelper helper = new SqLiteDbHelper(path);
            // CreateTables builds the program's listing schema, so the inserts that follow can
            // name the Listing table's columns.
            helper.CreateTables();
            foreach (string sql in sqls)
                helper.ExecuteNonQuery(sql);
            helper.Close();
            // Any library of this type left by an earlier test is removed, so the manager reads
            // only this file.
            QdDataCenter.ResourceBaseLibrarys.RemoveAll(p => p.LibraryType == LibraryTypeEnum.CGCQD);
            QdDataCenter.ResourceBaseLibrarys.Add(new BaseLibrary { Path = path, LibraryType = LibraryTypeEnum.CGCQD });
            return path;
        }

        [Fact]
        public void ListingNavigation_FilterExistListings_DropsItemsTheLibraryHoldsWithTheSameCodeAndName()
        {
            // The library holds one listing: code 010101001, named 平整场地.
            OpenListingLibrary("insert into Listing (ID, idx, BH, MC, DW) values (1, 1, '010101001', '平整场地', 'm2')");
            XmItem held = new XmItem { BH = "010101001", MC = "平整场地" };
            XmItem otherName = new XmItem { BH = "010101001", MC = "挖一般土方" };
            XmItem absent = new XmItem { BH = "010101002", MC = "挖沟槽土方" };
            List<XmItem> items = new List<XmItem> { held, otherName, absent };

            // The list is filtered in place. Only the item matching both code and name is dropped,
            // and the others keep their order; a matching code under another name is kept.
            Assert.True(new ListingNavigationManager("企业清单").FilterExistListings(items));
            Assert.Equal(new[] { otherName, absent }, items);
        }

        [Fact]
        public void ListingNavigation_FullListing_TakesTheFirstRowAndEveryRowOfTheCode()
        {
            // Two rows share one code, and both carry the same name.
            OpenListingLibrary("insert into Listing (ID, idx, BH, MC, DW) values (1, 1, '010101001', '平整场地', 'm2')",
                "insert into Listing (ID, idx, BH, MC, DW) values (2, 2, '010101001', '平整场地', 'm2')");
            ListingNavigationManager navigation = new ListingNavigationManager("企业清单");

            // ItemName comes from the first row, and List holds every row of the code in ID order.
            ListingData data = navigation.GetFullQd("010101001");
            Assert.Equal("平整场地", data.ItemName);
            Assert.Equal(new[] { 1, 2 }, data.List.Select(p => p.ID));
            // A blank code gives null rather than a listing.
            Assert.Null(navigation.GetListingData(" "));
        }

        [Fact]
        public void ListingNavigation_CustomCatalogs_NextSortAfterTheSiblingsAndSubtreeIdsDepthFirst()
        {
            // In this catalog tree, 1 is the root. Its children are 2 (Idx 4, SortID 9) and 3 (Idx
            // 2, SortID 7), and 4 is the only child of 2.
            OpenListingLibrary(
                "create table CustomListingCatalog (ID integer, Idx integer, Name text, Code text, ParentID integer, Notes text, SortID integer)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (1, 1, '根', -1, 1)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (2, 4, '土方', 1, 9)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (3, 2, '砌筑', 1, 7)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (4, 1, '挖方', 2, 5)");
            ListingNavigationManager navigation = new ListingNavigationManager("企业清单");

            Assert.Equal(5, navigation.GetCustomListingCatalogMaxSortId(1));
            Assert.Equal(6, navigation.GetCustomListingCatalogMaxSortId(2));
            // A catalog with no children starts its sort at 1.
            Assert.Equal(1, navigation.GetCustomListingCatalogMaxSortId(4));
            // Depth-first from 1, child 3 comes first because it is lower than 2 in both Idx and
            // SortID. Catalog 3 has no children, so 2 follows, then its child 4.
            Assert.Equal("1,3,2,4", navigation.GetIDListByDeptTraversalID(1));
        }


        [Fact]
        public void ListingNavigation_CustomListings_StoredMovedToACatalogAndDeleted()
        {
            // The CustomListing table has an integer primary key, so the stored listing gets its
            // ID from SQLite. The table has no column for QdTz, so that value has nowhere to be
            // kept.
            OpenListingLibrary("create table CustomListing (ID integer primary key, idx integer, BH text, MC text, DW text, JSGZ text, PYM text, CatalogID integer, ZYID integer, Dq text, Notes text, BZ text)");
            ListingNavigationManager navigation = new ListingNavigationManager("企业清单");

            Assert.True(navigation.AddCustomListings(new List<RaldaZa.QD2013.Data.Core.Listing.Model.Listing>
            {
                new RaldaZa.QD2013.Data.Core.Listing.Model.Listing { BH = "Z01", MC = "自编清单", DW = "项", QdTz = "不存" }
            }));
            RaldaZa.QD2013.Data.Core.Listing.Model.Listing stored = Assert.Single(navigation.GetCustomListingData());
            Assert.Equal("自编清单", stored.MC);

            stored.MC = "改名清单";
            // The update renames the listing and also moves it to catalog 7, which reads back as
            // CatalogID.
            Assert.True(navigation.UpdateCustomListingData(stored, 7));
            stored = Assert.Single(navigation.GetCustomListingData());
            Assert.Equal("改名清单", stored.MC);
            Assert.Equal(7, stored.CatalogID);

            // Deletion takes the IDs as a string.
            Assert.True(navigation.DeleteCustomListings(stored.ID.ToString()));
            Assert.Empty(navigation.GetCustomListingData());
        }
    }
}
