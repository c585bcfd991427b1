/*
 * Parses XML into a Document holding one doc file named "工程文件" and one project. The project takes
 * its name and work type from Properties elements and one Dxgc from each Units element. It then
 * renames Dxgcs that share a name with one of their Dwgcs, and GenerateDocument gives every
 * sub-item a path-style display name. AppendXms and Appendhls call each other: Enterprise elements
 * become list items with fee tables, and Letter elements become letter items with their own lists.
 * OwnDescendants keeps each recursion level to the elements it directly owns.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.Framework.Extension;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.QDBusiness.文件类型转换
{
    partial class 导入广联达文件 : IFjDzTranf
    {
        /// <summary>
        /// Builds the document skeleton only. IsCheck is false, and the one doc file and project
        /// are created before any parsing, so they exist even for empty input.
        /// </summary>
        Document GLDXml2Document(XElement element)
        {
            Document document = new Document();
            document.IsCheck = false;

            DocFile file = new DocFile();
            file.Name = "工程文件";
            document.docFiles.Add(file);

            Xiangmu projectInfo = new Xiangmu();

            file.Xiangmus.Add(projectInfo);
            // The default specialty is used whenever no WorkType element is found.
            string dispzylb = "建筑工程";

            // Nothing shown assigns this, so the Dxgc rename below produces "1#" followed by an
            // empty name.
            string topxmname = "";

            //将广联达的xml文件解析
            element.Descendants("Properties").ToList().ForEach(property =>
            {
                property.Descendants().ToList().ForEach(attrib =>
                                                            {
                                                                switch (attrib.Name.ToString())
                                                                {
                                                                    case "Name":
                                                                        projectInfo.Name = attrib.Value.Trim();
                                                                        break;
                                                                    case "WorkType":
                                                                        dispzylb = attrib.Value;
                                                                        break;
                                                                }
                                                            });
            });


            #region 工程项目信息
            // A Profession element sets the catalog's specialty to the document-level WorkType and
            // ignores its own text, while Special uses its own text. Whichever comes later in the
            // node wins.
            Action<XElement, GcCatalog> action = (node, catalog) =>
            {
                node.Descendants().ToList().ForEach(property =>
                {
                    switch (property.Name.ToString())
                    {
                        case "Name":
                            catalog.Name = property.Value.Trim();
                            break;
                        case "Profession":
                            catalog.DispZylb = dispzylb;
                            break;

                            case "Special":
                            catalog.DispZylb = property.Value;
                            break;
                    }
                });
            };

            element.Descendants("Units").ToList().ForEach(dxg =>
            {
                Dxgc dxgc = new Dxgc();
                action(dxg, dxgc);
                projectInfo.Dxgcs.Add(dxgc);
            });


            //处理单项工程的名称：如果单项工程名称是单位工程名称的话，那么获取单位工程名称赋值
            var canChange = new List<string>() { "配电工程", "电气设备安装工程", "照明工程" };
            // Only Dxgcs that contain a Dwgc with exactly the same name are renamed. A name in
            // canChange takes the first Dwgc's name; any other name becomes "1#" plus topxmname.
            projectInfo.Dxgcs.FindAll(u =>
                u.Dwgcs.FirstOrDefault(v => v.Name == u.Name) !=
                null).ForEach(dxgc =>
                    {
                        if (canChange.Count(z => z == dxgc.Name) !=
                            0)
                        {
                            dxgc.Name =
                                dxgc.Dwgcs.FirstOrDefault().Name;
                        }
                        else
                        {
                            dxgc.Name = "1#" + topxmname;
                        }
                    });

            #endregion

            return document;
        }

        /// <summary>
        /// After parsing, each Fxgc's dispName is set to the Dxgc name, the Dwgc name and its zymc
        /// joined by backslashes, for example "A\B\C".
        /// </summary>
        public Document GenerateDocument(XElement element)
        {
            var document = GLDXml2Document(element);


            document.docFiles.ForEach(u => u.Xiangmus.ForEach(xm =>
                                                                  {
                                                                      xm.Dxgcs.ForEach(dxgc =>
                                                                                           {
                                                                                               string dxgcname = dxgc.Name;
                                                                                               dxgc.Dwgcs.ForEach(dwgc =>
                                                                                                                      {
                                                                                                                          string dwgcname = dwgc.Name;
                                                                                                                          dwgc.Fxgcs.ForEach(fxgc => fxgc.dispName = dxgcname + "\\" + dwgcname + "\\" + fxgc.zymc);
                                                                                                                      });
                                                                                           });
                                                                  }));
            return document;
        }

        /// <summary>
        /// 添加各专业清单子项。
        /// </summary>
        void AppendXms(IEnumerable<XElement> elements, XmList xmList)
        {
            // Each Enterprise element becomes one XmItem. Its memo lists every RiGuaLia or
            // rigualia administrative category, joined by "; ". Its fee table and letters are read
            // next, then its rigualia detail, and the child items last.
            elements.GetElements("Enterprise").ForEach(p =>
           {
               XmItem xmItem = new XmItem();
               p.Descendants().ToList().ForEach(y => this.XmAttribute(y, xmItem));
               var rigualiShows =
                   p.Descendants("RiGuaLia").Select(u => "行政类别:" + u.Attribute(XName.Get("RiGuaLia")).Value).ToList();
               rigualiShows.AddRange(
                   p.Descendants("rigualia").Select(u => "行政类别:" + u.Attribute(XName.Get("Name")).Value).ToList());
               if (!rigualiShows.IsNullOrEmptyList()) xmItem.Memo = rigualiShows.Join("; ");
               xmList.xmItems.Add(xmItem);
               this.AppendFyTable(p.Descendants(), xmItem.FyTable);
               // Drops the first arrears row generated for this item's fee table.
               if (xmItem.FyTable.Arrears.Rows.Count > 0) xmItem.FyTable.Arrears.Remove(xmItem.FyTable.Arrears.Rows[0]);
               this.Appendhls(OwnDescendants(p), xmItem.Hls);

               if (xmItem.Hls.memoItems != null)
               {
                   xmItem.Hls.memoItems.items.GetBrothers().ForEach(v =>
                      {
                          if (v.Memo.IsNotNullOrWhiteSpace()) xmItem.Memo = xmItem.Memo + ";" + v.Memo;
                          // Each memo sibling also truncates the arrears rows to its No. For
                          // example, with 5 rows and No 3, rows are removed at index 3 until 3
                          // remain.
                          while (xmItem.FyTable.Arrears.Rows.Count > v.No)
                              xmItem.FyTable.Arrears.Remove(xmItem.FyTable.Arrears.Rows[v.No]);
                      });
               }
            
               
               // Applying the attributes a second time, after the fee table and letters, lets them
               // overwrite anything set on the item in between.
               p.Descendants().ToList().ForEach(y => this.XmAttribute(y, xmItem));
               p.Descendants("rigualia").ToList().ForEach(y =>
               {
                   RiGuaLiaItem riGuaLiaItem = new RiGuaLiaItem
                                                   {
                                                       BianHao = y.Attribute(XName.Get("BianHao")).Value,
                                                       Name = y.Attribute(XName.Get("Name")).Value
                                                   };
                   // Every descendant of a rigualia element becomes a sub-item. Each one needs
                   // Name and RiGuaLiaAmount attributes.
                   y.Descendants().ToList().ForEach(z =>
                           riGuaLiaItem.riGuaLiaSubItems.Add(new RiGuaLiaSubItem()
                                                                 {
                                                                     Name = z.Attribute(XName.Get("Name")).Value,
                                                                     RiGuaLiaAmount =
                                                                         z.Attribute(XName.Get("RiGuaLiaAmount")).Value
                                                                 }));
                   xmItem.riGuaLiaItems.Add(riGuaLiaItem);
               });

               // The recursion ends because OwnDescendants excludes anything under a nested
               // Enterprise or Letter, so each level sees only its direct children.
               AppendXms(OwnDescendants(p), xmItem.xmiChildrens);
           });
        }

        /// <summary>
        /// 添加小工程中的函。
        /// </summary>
        void Appendhls(IEnumerable<XElement> elements, HLList hlList)
        {
            // Mirrors AppendXms for Letter elements. The attributes are applied before and after
            // the fee table, and the letter's own Enterprise children become its Xms list.
            elements.GetElements("Letter").ForEach(p =>
                                                       {
                                                           HLItem hlItem = new HLItem();
                                                           p.Descendants().ToList().ForEach(y => this.HLAttribute(y,
                                                                                                                  hlItem));
                                                           hlList.hlItems.Add(hlItem);
                                                           this.AppendFyTable(p.Descendants(), hlItem.Fytable);
                                                           p.Descendants().ToList().ForEach(y => this.HLAttribute(y,
                                                                                                                  hlItem));


                                                           this.AppendXms(OwnDescendants(p), hlItem.Xms);

                                                       });
        }

        /// <summary>
        /// Descendants whose nearest Enterprise or Letter ancestor is the given element.
        /// </summary>
        private static IEnumerable<XElement> OwnDescendants(XElement owner)
        {
            // For Enterprise A containing Letter L containing Enterprise B, A's result includes L
            // but not B or anything inside L, because their nearest such ancestor is L. The result
            // is materialised with ToList.
            return owner.Descendants().Where(d =>
                d.Ancestors().FirstOrDefault(a => a.Name == "Enterprise" || a.Name == "Letter") == owner).ToList();
        }

        /// <summary>
        /// 添加费用表。
        /// </summary>
        void AppendFyTable(IEnumerable<XElement> elements, FyTable fyTable)
        {
            // Only KindTarget rows of Type "费用" whose FeiLv is not "特殊计算" become fee items. Their
            // fields come from the named attributes, with Metas as the amount, Cost as the total
            // and IsFormulaLock as the lock flag.
            elements.GetElement("KindTargetSet").Descendants().ToList().ForEach(p =>
                                                                                    {
                                                                                        if (p.Name == "KindTarget")
                                                                                        {
                                                                                            if (p.getAttrib("Type") ==
                                                                                                "费用" && p.getAttribString("FeiLv") != "特殊计算")
                                                                                            {
                                                                                                FyItem fyItem = new FyItem();
                                                                                                fyItem.GainByAttrib(p,
                                                                                                                    "TargetName",
                                                                                                                    "FeiLv",
                                                                                                                    "Formula",
                                                                                                                    "Code",
                                                                                                                    "DefineFormula",
                                                                                                                    "Units",
                                                                                                                    "AuditFormula");
                                                                                                fyItem.LockAmount =
                                                                                                    p.getAttribInt(
                                                                                                        "IsFormulaLock");

                                                                                                                    fyItem.FeiLvFuWen = p.getAttribString("FeiLvB");
                                                                                                fyItem.FeiLv = p.getAttribString("FeiLv");
                                                                                                // An empty or whitespace FeiLv falls back to the
                                                                                                // FeiLvB text.
                                                                                                if(fyItem.FeiLv.IsEmptyOrWhiteSpace())
                                                                                                {
                                                                                                    fyItem.FeiLv = fyItem.FeiLvFuWen;
                                                                                                }

                                                                                                fyItem.Amount = p.getAttribString("Metas");

                                                                                                fyItem.TotalCost =
                                                                                                    p.getAttribDecimal(
                                                                                                        "Cost");

                                                                                                fyTable.FyItems.Add(fyItem);
                                                                                            }
                                                                                        }
                                                                                    });
            // Financial fees are appended after the KindTarget rows with only Name and Metas set.
            // The arrears form is then generated, and 计算 runs on every item once all rows are
            // present.
            fyTable.FyItems.AddRange(elements.GetElements("FinancialFeeSet").Descendants("FinancialFee").ToList().Select(xe =>
                                            new FyItem()
                                                {Name = xe.Attribute(XName.Get("Name")).Value, Amount = xe.Attribute(XName.Get("Metas")).Value}));

            fyTable.Arrears = this.GenerateArrearsForm(elements);
            fyTable.FyItems.ForEach(u => u.计算());
        }
    }



}
