/*
 * Imports a 2016-format ration project from XML into a Document. Before the shared conversion
 * runs, the ASSESSMENTGUID under ZYSJ is replaced by the top ancestor found by walking the
 * FILETREE table. SetGcmsData rebuilds the document's project rows and the shared CustomList from
 * the project records, building one row with fixed column ids for each record. SetJsSgDw appends
 * filter entries to the document's ZygcmcroAdapter. AppendQtxm turns other-item records into fee
 * and detail ranges under a catalog, each with a nested Assm tree. Rows, catalogs and CustomList
 * entries are built in the same loop, but a record with FSBZ 6 leaves a blank CustomList entry and
 * no row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Database;
using System.Collections.Specialized;
using Project.Common;
using RaldaZa.Framework.Common;
using System.Xml.Linq;
using RaldaZa.Properties;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model.FileType.JtgLmx;
using RaldaZa.QD2013.QDCommon.GgkInfo;
using RaldaZa.QD2013.Model.FileType.PdgzRegion;
using RaldaZa.QD2013.WorkSpace.Units;

namespace RaldaZa.QD2013.Model.FileType
{
    /// <summary>2016版河北定额文件
    /// </summary>
    class FjDz2016Tranf : FjDzTranf,IFjDzTranf
    {
        public FjDz2016Tranf()
        {
            // IsDlqf decides whether SetGcmsData keeps XMNO as read (true) or inserts a dot into
            // it (false).
            IsDlqf = false;
            if (EnumTypeOperate.GetValueByName<WsPage>("对量清单") == IsDlqf)
                IsDlqf = true;
        }
        #region mthods
        /// <summary>
        /// Resolves ZYSJ/ASSESSMENTGUID to the top of its FILETREE chain before handing the element
        /// to the base conversion. Each pass looks up the current id, moves to that row's PID and
        /// remembers the row's ID. The loop stops at the first id that has no row. For a chain
        /// C→B→A whose top A has a PID with no row, guid goes C, B, A, then A's PID, and mainGuid
        /// ends as A. When the first lookup finds nothing, the value is written back unchanged.
        /// </summary>
        public Document GenerateDocument(XElement element)
        {
            var guid = element.Element("ZYSJ").StringElement("ASSESSMENTGUID"); var mainGuid = element.Element("ZYSJ").StringElement("ASSESSMENTGUID");
            while (true)
            {
                // Single quotes are doubled because the id is concatenated into the SQL text; a
                // null id is queried as an empty string.
                var dt = DBHelper.Instance.GetDataTable("select * from FILETREE where ID='" + (guid ?? string.Empty).Replace("'", "''") + "'");
                if (dt.HasRows())
                {
                    guid = dt.Rows[0]["PID"].ToString(); mainGuid = dt.Rows[0]["ID"].ToString();
                }
                else
                {
                    break;
                }
            }
            element.Element("ZYSJ").SetElementValue("ASSESSMENTGUID", mainGuid);
            return base.GenerateDocument(element);
        }

        #region private
        /// <summary>
        /// For each child of qtxs, adds two ranges to cata.Ranges: a fee range carrying GFHJ7, and
        /// a detail range whose Assm tree runs type 0 → type 1 (holding the merged record as JSON)
        /// → type 2 placeholder. Each DERE child of dwnode then adds one more detail range with its
        /// own tree, once per qtxs child. So n records and m DERE nodes give 2n + n·m ranges.
        /// </summary>
        private void AppendQtxm<TCatalog>(TCatalog cata, XElement qtxs, XElement dwnode) where TCatalog : GcCatalog
        {
            foreach (var element in qtxs.Elements())
            {//府线范围
                var cxgf = new Range();
                cxgf.Id = McHelper.GetWzid();
                cxgf.Fwlx = "1";
                cxgf.Fwbh = "1.0";
                cxgf.Fwsx = 1;
                cxgf.Sxh = 1;
                cxgf.JcMs = 1;
                cxgf.SqId = element.StringElement("FXID");
                cxgf.RangeMc = element.StringElement("XXMC");
                cxgf.RangeHm = "100%";
                cxgf.StartIndex = 1;
                cxgf.EndIndex = 1;
                // The amount slot is chosen by the catalog's 1-based DzFlag: DzFlag 1 writes
                // DZJE[0].
                cxgf.DZJE[cata.DzFlag - 1] = element.DecimalElement("GFHJ7");
                cata.Ranges.Add(cxgf);
                //添加另外1个明细
                var cxmx = new Range();
                cxmx.Id = McHelper.GetWzid();
                cxmx.Fwlx = "0";
                cxmx.Fwbh = "1.0";
                cxmx.Fwsx = 2;
                cxmx.SqId = "-99";
                cxmx.RangeMc = "项目特征说明";

                cxmx.RangeHm = "100%";
                cxmx.StartIndex = 5;
                cxmx.EndIndex = 5;
                cxmx.FWBDU7MS.Add(new BDU7Item()
                {
                    Sf = 1,
                    Mbdm = "test",
                    Lymc = "项目特征",
                    Ngsz = "999999999999"
                });
                cxmx.FWCSZ3 = "1,1;";
                cxmx.DzJeData.SetValue(cata.DzFlag - 1, element.DecimalElement("GFHJ7"));
                cata.Ranges.Add(cxmx);


                //封充明细结构
                var cxmxjg = new Assm();
                cxmxjg.Id = McHelper.GetWzid();
                cxmxjg.Gjlx = "0";
                cxmxjg.MatchZt = 1;
                cxmxjg.Gjmc = cxmx.RangeMc + ";" + element.StringElement("XXMS");
                cxmx.Children.Add(cxmxjg);

                // nvc2 starts from the DWGCXMTZJL pairs and then merges the pairs of every other
                // child. The DWGCXMTZJL child itself is skipped only when HaveElement() is true
                // for it; otherwise it is merged as well.
                NameValueCollection nvc2 = element.Element("DWGCXMTZJL").ToNameValuePairs();

                foreach (XElement v in element.Elements())
                {
                    if (v.HaveElement() && v.Name == "DWGCXMTZJL")
                        continue;

                    nvc2.Merge(v.ToNameValuePairs());
                }


                var gj = new Assm();
                gj.XmzfJc = nvc2.ToJson();
                gj.Id = McHelper.GetWzid();
                gj.Gjlx = "1";
                gj.MatchZt = 1;
                gj.Gjmc = element.StringElement("XXMC");
                cxmxjg.Children.Add(gj);

                //定义新的范围范围明细结构
                var cxmxjgf = new Assm();
                cxmxjgf.Id = McHelper.GetWzid();
                cxmxjgf.Gjlx = "2";
                cxmxjgf.MatchZt = 2;
                cxmxjgf.Gjmc = "----";
                gj.Children.Add(cxmxjgf);

                // The DERE ranges sit at index 6, after the detail range at 5, and reuse the same
                // JSON and names. Here the type 1 node holds both the placeholder and a type 3
                // name node.
                if (dwnode.Elements().Any(p => p.Name == "DERE"))
                {
                    foreach (var re in dwnode.Elements("DERE"))
                    {
                        //添加另外1个明细
                        var cxmx2 = new Range();
                        cxmx2.Id = McHelper.GetWzid();
                        cxmx2.Fwlx = "0";
                        cxmx2.Fwbh = "1.0";
                        cxmx2.Fwsx = 2;
                        cxmx2.SqId = "-99";
                        cxmx2.RangeMc = "项目特征";
                        cxmx2.RangeHm = "100%";
                        cxmx2.StartIndex = 6;
                        cxmx2.EndIndex = 6;
                        cxmx2.FWBDU7MS.Add(new BDU7Item()
                        {
                            Sf = 1,
                            Mbdm = "test",
                            Lymc = "项目特征",
                            Ngsz = "999999999999"
                        });
                        cxmx2.FWCSZ3 = "1,1;";
                        cata.Ranges.Add(cxmx2);
                        //封充明细结构
                        var cxmxjg2 = new Assm();
                        cxmxjg2.Id = McHelper.GetWzid();
                        cxmxjg2.Gjlx = "1";
                        cxmxjg2.MatchZt = 1;
                        cxmxjg2.Gjmc = cxmx.RangeMc + ";" + element.StringElement("XXMS");
                        cxmx2.Children.Add(cxmxjg2);
                        //定义新的范围范围明细结构
                        var cxmxjgf2 = new Assm();
                        cxmxjgf2.Id = McHelper.GetWzid();
                        cxmxjgf2.Gjlx = "2";
                        cxmxjgf2.MatchZt = 2;
                        cxmxjgf2.Gjmc = "----";
                        cxmxjg2.Children.Add(cxmxjgf2);
                        //在新的范围范围里 添加一个匹配名称
                        var gj2 = new Assm();
                        gj2.XmzfJc = nvc2.ToJson();
                        gj2.Id = McHelper.GetWzid();
                        gj2.Gjlx = "3";
                        gj2.MatchZt = 1;
                        gj2.Gjmc = element.StringElement("XXMC");
                        cxmxjg2.Children.Add(gj2);
                    }
                }


            }
        }
        #endregion private

        #endregion methods


        /// <summary>
        /// Clears both the shared CustomList and the document rows first, so each call replaces
        /// earlier data. A record with FSBZ 1 throws after that clearing, leaving both lists partly
        /// filled.
        /// </summary>
        public void SetGcmsData(Document projectDoc, XElement gcms)
        {
            CustomList.Instance.Clear();
            projectDoc.Rows.Clear();
            IList<XElement> gcmslist = gcms.Elements().ToList();
            int i = 1;
            foreach (var gcmsElement in gcmslist)
            {
                if (gcmsElement.StringElement("FSBZ").Equals("1"))
                {
                    throw new QDException(" 百工  仅支持单阶段工程");
                }
                // The CustomList entry is added before the FSBZ 6 skip, so a skipped record leaves
                // a blank entry and i does not advance. The SetValue calls below go through
                // Last(), which is the entry just added.
                CustomList.Instance.Add(new CustomItem());
                if (gcmsElement.StringElement("FSBZ").Equals("6"))
                    continue;//留口续?
                var rows = projectDoc.Rows;
                var row = new Row(i.ToString());
                rows.Add(row);
                row.Sgdw = gcmsElement.StringElement("JSGCSGDWMC");
                // A four-character XMNO gets a leading zero, e.g. 1234 → 01234.
                var xmNo = gcmsElement.StringElement("XMNO");
                if (xmNo.Length == 4)
                {
                    xmNo = "0" + xmNo;
                }
                // Outside 对量清单 mode a dot goes after the eighth character, e.g. 123456789 →
                // 12345678.9. string.Insert throws when the number has fewer than eight
                // characters.
                row.Ggbs = IsDlqf ? xmNo : xmNo.Insert(8, ".");
                row.HandicapBitValue = 0;
                row.CreateDate = gcmsElement.DateTimeElement("CREATEDATE");
                var cols = row.Cols;

                // Column 0 carries the analysis data: its properties are read from marial.txt and
                // it points at a new catalog. As a result, every row adds its own catalog to
                // projectDoc.Catalogs.
                var fxgfCol = new Col("0");
                cols.Add(fxgfCol);
                fxgfCol.Config = PrFilePathHelper.GetTypePath("marial.txt");
                fxgfCol.PropItemCollection = new PropItemList();
                fxgfCol.PropItemCollection.ReadConfig(fxgfCol.Id, fxgfCol.Config, "");
                fxgfCol.FxgfData = new FxgfData();
                var catalog = new GcCatalog("1", CatalogTypeEnum.Other);
                projectDoc.Catalogs.Add(catalog);
                fxgfCol.FxgfData.CatalogId = catalog.Id;

                // The negative column ids hold the values shown in the list: -10 number, -11 name,
                // -12 quantity, -13 classification, -14 stage, -15 source, and -32 project type
                // when ROXML exists.
                var xmnoCol = new Col("-10");
                xmnoCol.Content = IsDlqf ? xmNo : xmNo.Insert(8, ".");
                cols.Add(xmnoCol);

                var gcmcCol = new Col("-11");
                gcmcCol.Content = gcmsElement.StringElement("XMMC");
                cols.Add(gcmcCol);

                //工程数量列暴露在列表,设置初始值为1
                var gcslCol = new Col("-12");
                gcslCol.Content = "1";
                cols.Add(gcslCol);

                //工程类型列暴露在列表
                var gclldCol = new Col("-13");
                gclldCol.Content = gcmsElement.StringElement("GBFLMC");
                cols.Add(gclldCol);

                var fsbzCol = new Col("-14");
                cols.Add(fsbzCol);
                // ISSINGLEPRICE true shows 一阶段, false shows 两阶段.
                fsbzCol.Content = gcmsElement.BoolElement("ISSINGLEPRICE") ? "一阶段" : "两阶段";

                var fsbzzbCol = new Col("-15");
                cols.Add(fsbzzbCol);
                fsbzzbCol.Content = "自编";

                Col gclxCol = null;
                var roxml = gcmsElement.Element("ROXML");
                if (roxml != null)
                {
                    // ROXML holds XML as its text value, so it is parsed a second time to read
                    // PTPROJECTTYPE.
                    roxml = XElement.Parse(roxml.Value);
                    //工程类型列暴露在列表
                    gclxCol = new Col("-32");
                    // FSBZ 3 replaces the project type with a fixed label.
                    if (gcmsElement.StringElement("FSBZ") == "3")
                    {
                        gclxCol.Content = "非竣工决算";
                    }
                    else
                    {
                        gclxCol.Content = roxml.StringElement("PTPROJECTTYPE");
                    }
                    cols.Add(gclxCol);
                }

                var wzid = McHelper.GetWzid();
                // The same new id is used for both $id and flid in this object text.
                row.Params = "{$id:'" + wzid + "',flid:'" + wzid + "'}";
                row.ParentId = "0";
                row.SingleGcKind = enJcForm.DanCe;

                CustomList.Instance.Last().SetValue("JSGCSGDWMC", row.Sgdw);
                CustomList.Instance.Last().SetValue("XMNO", row.Ggbs);
                CustomList.Instance.Last().SetValue("CREATEDATE", row.CreateDate.Value);
                CustomList.Instance.Last().SetValue("XMMC", gcmcCol.Content);
                CustomList.Instance.Last().SetValue("XMGCSL3", gcmsElement.StringElement("XMGCSL3"));
                CustomList.Instance.Last().SetValue("GBFLMC", gclldCol.Content);
                // The stage flag is written back inverted: 一阶段 (ISSINGLEPRICE true) is stored as 0
                // and 两阶段 as 1.
                CustomList.Instance.Last().SetValue("ISSINGLEPRICE", fsbzCol.Content == "一阶段" ? "0" : "1");
                // gclxCol is built only when ROXML exists, so this guard keeps it from being read
                // as null.
                if (roxml != null)
                {
                    CustomList.Instance.Last().SetValue("PTPROJECTTYPE", gclxCol.Content);
                }

                i++;
            }
        }

        /// <summary>
        /// Creates the document's ZygcmcroAdapter with fixed defaults when it is absent, then
        /// appends one BdItem per child of xe. The list is never cleared, so calling this twice
        /// doubles the entries.
        /// </summary>
        public void SetJsSgDw(Document projectDoc, XElement xe)
        {
            var zygcmcroAdapter = projectDoc.ZygcmcroAdapter;
            if (zygcmcroAdapter == null)
            {
                zygcmcroAdapter = new Zygcmcro()
                {
                    Isdek = "0",
                    Isshow = "1",
                    Name = "rows",
                    Value = "47569.55",
                    Operator = "=",
                    States = 0,
                    Visibility = "0"
                };
                projectDoc.ZygcmcroAdapter = zygcmcroAdapter;
            }
            foreach (var node in xe.Elements())
            {

                var bd = new BdItem();
                zygcmcroAdapter.RoAdapterList.Add(bd);
                bd.Operator = "and";
                bd.F1 = "AND";
                bd.Value = "-18.39";
                bd.States = 0;
                bd.Idgz = "0";
                bd.IdgzParent = "0";
                bd.IsAnd = true;
                bd.IsNg = false;
                // Source fields map as XMWZ → Isdek, DBMC → Label, BM → both LabelForX and Name,
                // CS → Resolver, MZ → Text; the other BdItem fields are fixed.
                bd.Isdek = node.StringElement("XMWZ");
                bd.Label = node.StringElement("DBMC");
                bd.LabelForX = node.StringElement("BM");
                bd.Name = node.StringElement("BM");
                bd.Resolver = node.StringElement("CS");
                bd.Text = node.StringElement("MZ");
            }
        }
    }
}
