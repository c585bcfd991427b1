using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.DataCenter;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 分部分项（清单、定额）命令与它们所靠的定额、材料数据引擎
    /// </summary>
    public class CommandsTests_h7
    {
        private static string NewDb(params string[] creates)
        {
            string path = Path.Combine(Path.GetTempPath(), "h7_" + Guid.NewGuid().ToString("N") + ".db");
            SqLiteDbHelper helper = new SqLiteDbHelper(path);
            foreach (string sql in creates)
                helper.ExecuteNonQuery(sql);
            helper.Close();
            return path;
        }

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
            string path = NewDb(
                "create table Ration (ID integer, RATCATID integer, BH text, MC text, DW text, CONDITION text)",
                "create table rationcontent (ID integer, PARENT_ID integer, CLBH text, CLTYPE text)",
                "insert into Ration values (1, 7, 'A1-1', '挖土方', 'm3', '人工')",
                "insert into Ration values (2, 7, 'A1-2', '回填土', 'm3', '机械')",
                "insert into rationcontent values (10, 1, 'C01', '主材')",
                "insert into rationcontent values (11, 1, 'C02', '材料')");
            RationDataEngine engine = new RationDataEngine();

            Assert.Equal("A1-1", engine.GetRationDataByMc(path, "挖土方").Rows[0]["BH"]);
            Assert.Equal("A1-2", engine.GetRationDataLikeKey(path, "回填").Rows[0]["BH"]);
            Assert.Equal("A1-2", engine.GetRationDataByCustomCondition(path, "机械").Rows[0]["BH"]);
            Assert.Equal(2, engine.GetRationContentByDeId(path, "1").Rows.Count);
        }

        [Fact]
        public void RationEngine_CustomLibrary_KeepsRationsAndDeletesThemWithTheirContents()
        {
            string path = NewDb(
                "create table CustomRation (ID integer primary key, Idx integer, BH text, MC text, DW text, RGF numeric, CLF numeric, JXF numeric, DJ numeric, ZHJ numeric, PYM text, RCID integer, Workid integer, Descr text, dwxs integer, jbdw text, BZ text, LB text, GZNR text)",
                "create table CustomRationContent (ID integer primary key, RatID integer, MatBH text, Idx integer, ZC text, HL numeric, ClMc text, ClGg text, ClDw text, ClDj numeric, ClLb text, CLINFOBH text, CLHJ numeric, PP text)",
                "create table CustomRationContentZc (ID integer primary key, RatID integer, MatBH text, Idx integer, ZC text, HL numeric, ClMc text, ClGg text, ClDw text, ClDj numeric, ClLb text, CLINFOBH text, CLHJ numeric, PP text, ParentId integer)",
                "create table RationCatalog (ID integer, Idx integer, name text, ParentID integer)");
            RationDataEngine engine = new RationDataEngine();

            Assert.True(engine.ReplaceRations(path, new List<BaseModel> { new CustomRation { BH = "B-1", MC = "自编", RCID = 3 } }, ""));
            CustomRation ration = (CustomRation)Assert.Single(engine.GetCustomRationData(path));
            Assert.Equal("自编", ration.MC);
            Assert.True(engine.InsertRationContents(path, new List<BaseModel> { new CustomRationContent { RatID = ration.ID, MatBH = "C01", HL = 1.5m } }));
            Assert.Equal(1.5m, ((CustomRationContent)Assert.Single(engine.GetCustomRationContentData(path))).HL);
            Assert.Equal("C01", engine.GetCustomRationDetailData(path, ration.ID.ToString()).Rows[0]["MatBH"]);

            ration.MC = "改名";
            Assert.True(engine.UpdateRation(path, ration));
            Assert.Equal("改名", ((CustomRation)engine.GetCustomRationData(path)[0]).MC);

            Assert.True(engine.DeleteRations(path, ration.ID.ToString()));
            Assert.Empty(engine.GetCustomRationData(path));
            Assert.Empty(engine.GetCustomRationContentData(path));
            Assert.False(engine.DeleteRations(path, "x"));

            Assert.Equal(0, engine.GetMaxSortId(path, -1));
            Assert.Equal("6", engine.InsertRationCatalog(path, "土方", 5, 2));
            Assert.Equal(2, engine.GetMaxSortId(path, -1));
        }

        [Fact]
        public void MaterialEngine_PartsOfAMaterial_FoundByCodeOrById()
        {
            string path = NewDb(
                "create table Material (ID integer, CLBH text, CLMC text)",
                "create table MaterialPart (ID integer, PARENT_ID integer, CLBH text)",
                "insert into Material values (4, 'P01', '砂浆')",
                "insert into MaterialPart values (1, 4, 'C01')",
                "insert into MaterialPart values (2, 4, 'C02')",
                "insert into MaterialPart values (3, 5, 'C03')");
            MaterialDataEngine engine = new MaterialDataEngine();

            Assert.Equal(2, engine.GetMaterialPartData(path, "P01").Rows.Count);
            Assert.Equal(2, engine.GetMaterialPartData(path, 4).Rows.Count);
            Assert.Equal("砂浆", engine.GetMaterialData(path, "P01").Rows[0]["CLMC"]);
        }
    }
}
