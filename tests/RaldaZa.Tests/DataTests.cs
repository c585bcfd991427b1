/*
 * Exercises the listing data layer against a SQLite file built for every test from the schema
 * script, and also several QDCommon helpers that read small XML or INI files written into the same
 * temp folder. The constructor creates the folder, the database file and its tables, so each test
 * starts with empty tables whose IDs begin at 1; Dispose removes the folder again. A few tests
 * touch static state. The ws-rule test resets the shared default at its end, and the cache test
 * uses GUID keys and removes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing;
using Xunit;
using CatalogModel = RaldaZa.QD2013.Data.Core.Listing.Model.Catalog;
using ListingModel = RaldaZa.QD2013.Data.Core.Listing.Model.Listing;
using ListingPropertiesModel = RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties;
using ListingWorkContentsModel = RaldaZa.QD2013.Data.Core.Listing.Model.ListingWorkContents;

namespace RaldaZa.Tests
{
    public class DataTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "raldaza-data-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set in the constructor once the folder exists, and passed to every Bll and DAL object a
        /// test builds.
        /// </summary>
        private readonly string _dbPath;

        public DataTests()
        {
            Directory.CreateDirectory(_folder);
            _dbPath = Path.Combine(_folder, "qd.db");
            // A standard library database made from the shipped schema script.
            var helper = new SqLiteDbHelper(_dbPath);
            // CreateDbFile has to run before CreateTables, which puts the schema into the new
            // file.
            helper.CreateDbFile();
            helper.CreateTables();
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private static ListingModel NewListing(string bh, string mc, int catalogId)
        {
            // Only BH, MC and CatalogID vary between the listings the tests insert; PYM gets an
            // empty string rather than null.
            return new ListingModel { BH = bh, MC = mc, DW = "m3", CatalogID = catalogId, PYM = "" };
        }

        [Fact]
        public void ListingBll_ReadsListingsBackFromADatabaseMadeFromTheSchema()
        {
            var bll = new ListingBll(_dbPath, null);
            // The three listings get IDs 1 to 3 in insertion order, so 010101002 is ID 2, and two
            // of them belong to catalog 1.
            bll.Insert(new List<ListingModel> { NewListing("010101001", "平整场地", 1), NewListing("010101002", "挖一般土方", 1), NewListing("010401001", "砖基础", 4) });

            var model = bll.GetModel("010101002");
            Assert.Equal("挖一般土方", model.MC);
            Assert.Equal(2, model.ID);
            Assert.Equal(2, bll.GetListByCatalogId("1").Rows.Count);
            // An unknown code gives null rather than throwing.
            Assert.Null(bll.GetModel("999999999"));
        }

        [Fact]
        public void InsertPlus_AppendsAfterTheLastIdAndSortNumber()
        {
            var bll = new ListingBll(_dbPath, null);
            // GetMaxId is 0 on an empty table.
            Assert.Equal(0, bll.GetMaxId());
            bll.Insert(new List<ListingModel> { NewListing("010101001", "平整场地", 1) });
            // Sets idx to 7 on the first listing, so the next insert has to continue from sort
            // number 7.
            bll.Update("idx", "7", "1");

            var added = NewListing("010101003", "挖沟槽土方", 1);
            // InsertPlus numbers the new listing from the current maxima: ID 1 + 1 = 2 and Idx 7 +
            // 1 = 8.
            Assert.True(new Listing(_dbPath, null).InsertPlus(new List<ListingModel> { added }));

            var read = bll.GetModel("010101003");
            Assert.Equal(2, read.ID);
            Assert.Equal(8, read.Idx);
        }

        [Fact]
        public void GetListByQDBHRange_ExpandsACodeRangeKeepingTheLeadingZeros()
        {
            var bll = new ListingBll(_dbPath, null);
            bll.Insert(new[] { "010101001", "010101002", "010101003", "010101004", "010102001" }.Select(bh => NewListing(bh, bh, 1)).ToList());

            // 010101002-3 is a range whose end gives only the last digit: it expands to 010101002
            // and 010101003 with the leading zeros kept, and the full-width comma separates it
            // from the single code 010102001; 010101001 and 010101004 are not returned.
            var rows = bll.GetListByQDBHRange("010101002-3，010102001").Rows.Cast<System.Data.DataRow>().Select(r => r["BH"].ToString()).ToList();

            // Sorting first makes the check independent of the order in which the query returns
            // its rows.
            Assert.Equal(new[] { "010101002", "010101003", "010102001" }, rows.OrderBy(s => s));
        }

        [Fact]
        public void DeleteList_RemovesOnlyTheGivenIds()
        {
            var bll = new ListingBll(_dbPath, null);
            bll.Insert(new[] { "A1", "A2", "A3" }.Select(bh => NewListing(bh, bh, 1)).ToList());

            // DeleteList takes a comma-separated list of IDs; 1 and 3 are A1 and A3.
            Assert.True(bll.DeleteList("1,3"));

            // An empty condition makes GetModelList return every row.
            Assert.Equal(new[] { "A2" }, bll.GetModelList("").Select(m => m.BH));
        }

        [Fact]
        public void ListingProperties_InsertCustomUpdatesFeaturesWhoseNameExistsAndAddsTheRest()
        {
            var bll = new ListingPropertiesBll(_dbPath, null);
            bll.Insert(new List<ListingPropertiesModel> { new ListingPropertiesModel { ListingID = "5", PropertiesID = "1", PropertiesName = "土壤类别", PropertiesValue = "一类土", Idx = 1 } });

            var dal = new ListingProperties(_dbPath, null);
            // InsertCustom matches incoming features by name within the listing: 土壤类别 exists, so
            // row 1 gets the new value 三类土, while 弃土运距 is new and is added as row 2.
            dal.InsertCustom(new List<ListingPropertiesModel>
            {
                new ListingPropertiesModel { ListingID = "5", PropertiesID = "1", PropertiesName = "土壤类别", PropertiesValue = "三类土", Idx = 1 },
                new ListingPropertiesModel { ListingID = "5", PropertiesID = "2", PropertiesName = "弃土运距", PropertiesValue = "5km", Idx = 2 },
            });

            var list = bll.GetModelList("ListingID=5").OrderBy(p => p.Idx).ToList();
            Assert.Equal(new[] { "三类土", "5km" }, list.Select(p => p.PropertiesValue));
            // IDs 1 and 2 show the update kept the existing row instead of inserting a third.
            Assert.Equal(new[] { 1, 2 }, list.Select(p => p.ID));
        }

        [Fact]
        public void CatalogBll_InsertPlusNumbersATreeDepthFirstUnderItsParent()
        {
            var bll = new CatalogBll(_dbPath, null);
            // Insert returns the new catalog's ID, which becomes the parent of the tree inserted
            // next.
            var rootId = bll.Insert(new CatalogModel { Name = "房屋建筑", Code = "01", ParentID = -1, Sort = 1 });
            var earthwork = new CatalogModel { Name = "土石方工程", Code = "0101" };
            earthwork.ChildCatalogs.Add(new CatalogModel { Name = "土方工程", Code = "010101" });

            // InsertPlus writes each catalog before its children, depth first, and sets ID,
            // ParentID and Sort on the objects passed in, which the assertions then read.
            Assert.True(bll.InsertPlus(new List<CatalogModel> { earthwork, new CatalogModel { Name = "地基处理", Code = "0102" } }, rootId));

            var child = bll.GetModel(earthwork.ChildCatalogs[0].ID);
            Assert.Equal("土方工程", child.Name);
            Assert.Equal(earthwork.ID, child.ParentID);
            // Depth-first numbering gives the child the sort number right after its parent's.
            Assert.Equal(earthwork.Sort + 1, child.Sort);
            Assert.Equal(rootId, bll.GetModel(earthwork.ID).ParentID);
            Assert.Null(bll.GetModel(999));
        }

        [Fact]
        public void CatalogBll_AddsAMissingColumnOnce()
        {
            var bll = new CatalogBll(_dbPath, null);
            Assert.False(bll.ExistColumn("Dq"));
            // AddColumn returns true when it adds the column, and ExistColumn sees it afterwards.
            Assert.True(bll.AddColumn("Dq", "varchar(50)"));
            Assert.True(bll.ExistColumn("Dq"));
            // A name that carries further SQL text is refused: AddColumn returns false.
            Assert.False(bll.AddColumn("Dq; drop table Listing", "text"));
        }

        [Fact]
        public void QdDeZyConfig_ReadsTheXmlIntoItsConfigAndKeepsTheFirstItemPerListingCode()
        {
            var file = Path.Combine(_folder, "QdDeZy.xml");
            // The first two items share QDBH 010101001 and differ only in DEZJMC.
            File.WriteAllText(file,
                "<QdDeZyConfig><Configs>" +
                "<QdDeZyItem><QDBH>010101001</QDBH><DEZJMC>土石方</DEZJMC></QdDeZyItem>" +
                "<QdDeZyItem><QDBH>010101001</QDBH><DEZJMC>桩基</DEZJMC></QdDeZyItem>" +
                "<QdDeZyItem><QDBH>010401001</QDBH><DEZJMC>砌筑</DEZJMC></QdDeZyItem>" +
                "</Configs></QdDeZyConfig>");

            var helper = new RaldaZa.QD2013.QDCommon.QdDeZyConfigHelper();
            helper.Load(file);

            // Config keeps all three items, while the static Dict holds one per QDBH, the first
            // one read, so 土石方 wins over 桩基.
            Assert.Equal(3, helper.Config.Configs.Count);
            Assert.Equal(2, RaldaZa.QD2013.QDCommon.QdDeZyConfigHelper.Dict.Count);
            Assert.Equal("土石方", RaldaZa.QD2013.QDCommon.QdDeZyConfigHelper.Dict["010101001"].DEZJMC);
        }

        [Fact]
        public void DbInfoReaders_ReadTheLibraryInfoFromAnIniFileOrTakeTheSqliteFileAsIs()
        {
            var ini = Path.Combine(_folder, "DbInfo.ini");
            // The INI lines sit under a DbInfo section with CRLF endings; no RationDB key is
            // given, so that value stays null.
            File.WriteAllText(ini, "[DbInfo]\r\nDataName=标准清单库\r\nListingDB=qd.db\r\nVer=2013\r\n");
            var provider = new RaldaZa.QD2013.DataCenter.DefaultDbInfoReaderProvider();

            // GetDbInfoReader picks a reader by its exact name: DbInfo parses the INI, Sqlite
            // takes the file itself as the database, the lower-case sqlite finds nothing, and an
            // empty name throws ArgumentNullException.
            var info = provider.GetDbInfoReader("DbInfo").ReadDbInfo(ini);
            Assert.Equal("标准清单库", info.DataName);
            Assert.Equal("qd.db", info.ListingDB);
            Assert.Equal("2013", info.Ver);
            Assert.Null(info.RationDB);
            // DbFile records the path the info was read from, here the INI file itself.
            Assert.Equal(ini, info.DbFile);

            Assert.Equal(_dbPath, provider.GetDbInfoReader("Sqlite").ReadDbInfo(_dbPath).DbFile);
            Assert.Null(provider.GetDbInfoReader("sqlite"));
            Assert.Throws<ArgumentNullException>(() => provider.GetDbInfoReader(""));
        }

        [Fact]
        public void ListingWorkContents_AreFoundByListingAndWorkContent()
        {
            var bll = new ListingWorkContentsBll(_dbPath, null);
            // The rows get IDs 1 and 2, so 运输 under listing 6 has ID 2.
            bll.Insert(new List<ListingWorkContentsModel>
            {
                new ListingWorkContentsModel { ListingID = "5", WorkType = "土方挖填", Idx = 1 },
                new ListingWorkContentsModel { ListingID = "6", WorkType = "运输", Idx = 1 },
            });

            // The content ID comes first and the listing ID second: 2 with 6 exists, 2 with 5 does
            // not.
            Assert.True(bll.IsExsistListingWorkContentsByWIDAndLID("2", "6"));
            Assert.False(bll.IsExsistListingWorkContentsByWIDAndLID("2", "5"));
            // Under listing 5, "1" finds 土方挖填 while "2" finds nothing and gives null.
            Assert.Equal("土方挖填", bll.GetModel("5", "1").WorkType);
            Assert.Null(bll.GetModel("5", "2"));
        }

        [Fact]
        public void WsRuleLock_GivesAZeroedRuleThatLeavesTheDefaultAloneAndHandsBackTheDefaultAfterwards()
        {
            // DefWsRule is static and shared between tests; it gets a non-zero value so the test
            // can tell the default apart from a zeroed rule.
            RaldaZa.QD2013.QDCommon.GcDefaultSetting.DefWsRule.WsGcl = 3;
            // While the lock is held, CurWsRule is a zeroed rule, and a value set on it does not
            // reach DefWsRule.
            RaldaZa.QD2013.QDCommon.GcDefaultSetting.BeginLockWsRule();
            try
            {
                Assert.Equal(0, RaldaZa.QD2013.QDCommon.GcDefaultSetting.CurWsRule.WsGcl);
                RaldaZa.QD2013.QDCommon.GcDefaultSetting.CurWsRule.WsGcl = 5;
            }
            finally
            {
                // Calling EndLockWsRule in finally releases the lock even when an assertion fails;
                // CurWsRule then gives the default again with its 3, not the 5 set during the
                // lock.
                RaldaZa.QD2013.QDCommon.GcDefaultSetting.EndLockWsRule();
            }
            Assert.Equal(3, RaldaZa.QD2013.QDCommon.GcDefaultSetting.CurWsRule.WsGcl);

            // the lock is free again: a second Begin/End pair does not wait forever
            RaldaZa.QD2013.QDCommon.GcDefaultSetting.BeginLockWsRule();
            RaldaZa.QD2013.QDCommon.GcDefaultSetting.EndLockWsRule();
            // Reset puts the shared default back so later tests do not see WsGcl 3.
            RaldaZa.QD2013.QDCommon.GcDefaultSetting.DefWsRule.Reset();
        }

        [Fact]
        public void FormatIt_KeepsTheBasePriceDecimals()
        {
            // 12.3456 comes back as 12.35: two decimal places, rounded.
            Assert.Equal(12.35, RaldaZa.QD2013.QDCommon.DoubleUtils.FormatIt(12.3456));
        }

        [Fact]
        public void XElementCache_BuildsAnEntryOnceAndHandsItBackUntilRemoved()
        {
            // Instance is one shared cache, hence the GUID in each key.
            var cache = RaldaZa.QD2013.QDCommon.Cache.XElementCachingService.Instance;
            var key = "data-tests-" + Guid.NewGuid();
            var built = 0;
            Func<System.Xml.Linq.XElement> load = () => { built++; return new System.Xml.Linq.XElement("cfg"); };

            // GetOrAdd runs the factory only when the key is missing: after two GetOrAdd calls and
            // a Get, built is still 1.
            var first = cache.GetOrAdd(key, load);
            Assert.Same(first, cache.GetOrAdd(key, load));
            Assert.Same(first, cache.Get<System.Xml.Linq.XElement>(key));
            Assert.Equal(1, built);

            // After Remove, Get gives null and the next GetOrAdd builds a new element, which
            // raises built to 2.
            cache.Remove(key);
            Assert.Null(cache.Get<System.Xml.Linq.XElement>(key));
            Assert.NotSame(first, cache.GetOrAdd(key, load));
            Assert.Equal(2, built);
            cache.Remove(key);

            // A failing load is not kept, so the next call loads again.
            var failing = "data-tests-" + Guid.NewGuid();
            // The factory's IOException reaches the caller unchanged.
            Assert.Throws<IOException>(() => cache.GetOrAdd<System.Xml.Linq.XElement>(failing, () => { throw new IOException("locked"); }));
            Assert.Equal("ok", cache.GetOrAdd(failing, () => new System.Xml.Linq.XElement("ok")).Name.LocalName);
            // A key of only whitespace is rejected with ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => cache.Add(" ", new System.Xml.Linq.XElement("x")));
            cache.Remove(failing);
        }

        [Fact]
        public void QdBhMatchHelper_LoadsItsRulesFromTheFileAndMatchesCodesByPattern()
        {
            var path = Path.Combine(_folder, "QdBhMatch.xml");
            File.WriteAllText(path, "<root><item khxs=\"1.2\" zy=\"市政\" pattern=\"^04\" /><item khxs=\"0.8\" zy=\"园林\" pattern=\"^05\" /></root>");

            // GetRationByBh returns the khxs of the item whose regex pattern matches the code and
            // GetSpecialtyByBh its zy; with no match, each returns its second argument.
            var helper = new RaldaZa.QD2013.QDCommon.QdBhMatchHelper(path);

            Assert.Equal(2, helper.Items.Count);
            Assert.Equal("0.8", helper.GetRationByBh("050102001", "1"));
            Assert.Equal("市政", helper.GetSpecialtyByBh("040101001", ""));
            Assert.Equal("1", helper.GetRationByBh("010101001", "1"));
        }

        [Fact]
        public void XmlConfigHelper_BaseLoadReadsEachChildElementAsOneItem()
        {
            var path = Path.Combine(_folder, "Precision.xml");
            // Each 特殊变量精度 child of the root becomes one item; the second has no 变量 element, which
            // leaves that property null.
            File.WriteAllText(path, "<root><特殊变量精度><名称>人工费</名称><变量>RGF</变量><小数精度>3</小数精度></特殊变量精度><特殊变量精度><名称>材料费</名称><小数精度>2</小数精度></特殊变量精度></root>");

            var settings = new RaldaZa.QD2013.QDCommon.特殊变量精度设置();
            settings.Load(path);

            Assert.Equal(new[] { "人工费", "材料费" }, settings.Items.Select(x => x.名称));
            Assert.Equal(3, settings.Items[0].小数精度);
            Assert.Null(settings.Items[1].变量);
            // GetXml on a missing file gives an empty collection rather than throwing.
            Assert.Empty(RaldaZa.QD2013.QDCommon.XmlConfigHelper<RaldaZa.QD2013.QDCommon.特殊变量精度>.GetXml(Path.Combine(_folder, "missing.xml")));
        }

        [Fact]
        public void QdTzZyHelper_ReadsTheFeatureToRationRulesAndTheirMatchGroups()
        {
            var path = Path.Combine(_folder, "QdTzZy.xml");
            File.WriteAllText(path,
                "<QdTzZy><QdTzZyItem><BH>010101001</BH><MC>平整场地</MC><ZjItems><ZjItem><Name>土壤类别</Name><Value>一类</Value>" +
                "<TzMatchItems><TzMatchItem><Name>a_b</Name><Match>X</Match></TzMatchItem><TzMatchItem><Name>c</Name><Match>Y</Match></TzMatchItem></TzMatchItems>" +
                "<DeItems><DeItem><BH>1-1</BH><Match>X</Match><IsDefaultZc>true</IsDefaultZc></DeItem></DeItems></ZjItem></ZjItems></QdTzZyItem></QdTzZy>");

            var helper = new RaldaZa.QD2013.QDCommon.QdTzZyHelper();
            helper.Load(path);

            var item = Assert.Single(helper.Items);
            Assert.Equal("010101001", item.BH);
            var rule = Assert.Single(helper.QdTzZyItems).ZjItems.Single();
            Assert.True(rule.DeItems.Single().IsDefaultZc);
            // The parts of 1+2+3 are handed to the match items in order: a_b, with two _-separated
            // parts, takes 1 and 2, joined again with + under key X, and c takes 3 under Y.
            var dict = RaldaZa.QD2013.QDCommon.QdTzZyUtils.GetStandardDict(rule.TzMatchItems, "1+2+3");
            Assert.Equal("1+2", dict["X"]);
            Assert.Equal("3", dict["Y"]);
        }

        [Fact]
        public void DeBhMatchHelper_MatchesRationCodesAgainstItsCodePattern()
        {
            var helper = new RaldaZa.QD2013.QDCommon.DeBhMatchHelper();
            // Pattern is a wildcard anchored at the start: ? is exactly one character and * any
            // run, so D1-12 and D3-1 fit D?-*, while D12-1 has two characters before the dash and
            // AD1-1 begins with A.
            helper.Load(System.Xml.Linq.XElement.Parse("<debhMatch><Specialty>市政</Specialty><Pattern>D?-*</Pattern><Ration>市政2018</Ration></debhMatch>"));

            Assert.Equal("市政2018", helper.GetRationByBh("D1-12", "通用"));
            Assert.Equal("市政", helper.GetSpecialtyByBh("D3-1"));
            // With no match, GetRationByBh returns its fallback and GetSpecialtyByBh an empty
            // string.
            Assert.Equal("通用", helper.GetRationByBh("D12-1", "通用"));
            Assert.Equal("", helper.GetSpecialtyByBh("AD1-1"));
        }

        [Fact]
        public void VarNameTranfHelper_RenamesTheFormulaVariablesOfTheSourceSoftware()
        {
            var path = Path.Combine(_folder, "VarNames.xml");
            // The RGF entry carries SoftIdent GLD; the JXF entry carries none.
            File.WriteAllText(path, "<root><VarNames>" +
                "<Item><VarName>RGF</VarName><CxVarName>ZJRGF</CxVarName><SoftIdent>GLD</SoftIdent></Item>" +
                "<Item><VarName>JXF</VarName><CxVarName>ZJJXF</CxVarName></Item></VarNames></root>");

            var helper = new RaldaZa.QD2013.QDCommon.VarNameTranfHelper(path);

            // Only variables tied to the given source are renamed: with GLD, RGF becomes ZJRGF
            // while JXF stays, and with null only JXF, the entry without SoftIdent, becomes ZJJXF;
            // the rest of the formula is left as it was.
            Assert.Equal("(ZJRGF+CLF)*0.5+JXF", helper.GetNewJss("(RGF+CLF)*0.5+JXF", "GLD"));
            Assert.Equal("RGF+ZJJXF", helper.GetNewJss("RGF+JXF", null));
        }

        [Fact]
        public void PinYinHelper_GivesEachChineseCharactersInitial_AndKeepsOtherCharacters()
        {
            // Each Chinese character becomes the upper-case first letter of its pinyin, except 砼,
            // which is kept as it stands, as are the Latin letter and the full-width brackets.
            Assert.Equal("GJHNT", PinYinHelper.FirstLetterGo("钢筋混凝土"));
            Assert.Equal("YZZ", PinYinHelper.FirstLetterGo("预制桩"));
            Assert.Equal("SP砼（A）", PinYinHelper.FirstLetterGo("商品砼（A）"));
            // QuanPinGo gives QKQ for 砌块墙, the same letters as its initials.
            Assert.Equal("QKQ", PinYinHelper.QuanPinGo("砌块墙"));
        }
    }
}
