/*
 * Builds an XML document of the open project's cost data and saves it to a file the user picks.
 * PerformAction asks for the path first, then creates the CONSTRUCTION_PROJECT root and hands it
 * to SetZgc. SetZgc appends the file options, PROJECT_INFO with the project's name, unit-work
 * attributes, summaries and costs, the client-supplied materials, and one PROJECT_CONSTRUCTION per
 * unit work. Each helper appends a child to the element it is given and passes that child down, so
 * the element order in the output is the order of the calls. The only state the helpers share is
 * the tree being built. AddAtt drops blank values, so an empty field leaves out its attribute
 * instead of writing an empty one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.Framework.Extension;
#pragma warning disable 618

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    [Cmd("工程.导出建设工程造价数据")]
    sealed partial class ExportProjectToXmlFile : DocumentWorkspaceAction
    {
        /// <summary>
        /// Trims the value and adds it to the element as an attribute, returning the attribute. For
        /// a null, empty or whitespace-only value it adds nothing and returns null, so callers can
        /// pass optional fields directly. For example, " 12 " gives the value "12", and "   " gives
        /// no attribute. XElement.Add throws if the element already has an attribute of that name,
        /// so each name can be set only once per element.
        /// </summary>
        XAttribute AddAtt(XElement e, string attName, string attValue)
        {
            if (attValue == null || attValue.Trim().Length == 0)
            {
                return null;
            }
            var att = new XAttribute(attName, attValue.Trim());
            e.Add(att);
            return att;
        }

        /// <summary>
        /// Creates an empty child, appends it after any children already present, and returns it so
        /// the caller can fill it. Because of this, the order of the calls fixes the order of the
        /// elements.
        /// </summary>
        XElement AddSubElement(XElement e, string elementName)
        {
            var element = new XElement(elementName);
            e.Add(element);
            return element;
        }

        /// <summary>
        /// 公用方法， 根据造价系统文档对象获取表达报文实体
        /// </summary>
        void SetZgc(XElement doc, Document zGc)
        {
            // These steps run in a fixed order because each one appends. The root gets its NAME,
            // then OPTIONS, then PROJECT_INFO. Everything PROJECT_INFO holds is added to it
            // afterwards.
            AddSystemInfo(doc, zGc);
            AddOptions(doc, zGc);
            var projectInfo = AddSubElement(doc, "PROJECT_INFO");
            // This is the version of the running program, not a value stored in the project.
            AddAtt(projectInfo, "Version", System.Windows.Forms.Application.ProductVersion);
            AddProjectInfo(projectInfo, zGc);
            // Both calls write straight into PROJECT_INFO, one set for each unit work in turn. The
            // project itself adds no separate set of its own.
            AddAttrInfos(projectInfo, zGc);
            AddAddInfos(projectInfo, zGc);
            var projectCosts = AddSubElement(projectInfo, "PROJECT_COSTS");
            // The project's calculation is fetched once here. The same result fills both
            // PROJECT_COSTS and the COSTS nested inside it.
            var costsZgc = zGc.t0_projectinfo.GetCalcedInfo();
            AddProjectCosts(projectCosts, costsZgc);
            var costs = AddSubElement(projectCosts, "COSTS");
            AddCosts(costs, costsZgc);
            // SPECIFY_MATERIALS goes on the root, not on PROJECT_INFO. It comes after PROJECT_INFO
            // because PROJECT_INFO was already appended to the root.
            AddSpecifyMaterial(doc, zGc);
            // Although it is created after SPECIFY_MATERIALS, this element still nests inside
            // PROJECT_INFO and follows PROJECT_COSTS there.
            var projectConstructions = AddSubElement(projectInfo, "PROJECT_CONSTRUCTIONS");
            AddDxgcs(projectConstructions, zGc);
        }

        /// <summary>
        /// For each unit work of the project, writes one PROJECT_CONSTRUCTION containing, in this
        /// order: its NAME, its costs, its UNIT_PROJECT tree, an ATTRINFOS element and an ADDINFOS
        /// element.
        /// </summary>
        void AddDxgcs(XElement projectFee, Document AZgc)
        {
            foreach (var dwgc in AZgc.t0_projectinfo.Dwgcs)
            {
                var e界面名 = AddSubElement(projectFee, "PROJECT_CONSTRUCTION");

                AddSystemInfo(e界面名, dwgc);

                var projectCosts = AddSubElement(e界面名, "PROJECT_COSTS");
                var costs = AddSubElement(projectCosts, "COSTS");
                // dwgc is a Dwgc, so this call resolves to the Dwgc overload of AddCosts. That
                // overload takes the unit work's own calculation (GetCalcedInfo).
                AddCosts(costs, dwgc);
                AddDwgcs(e界面名, dwgc);
                var AttrInfos = AddSubElement(e界面名, "ATTRINFOS");
                AddAttrInfos(AttrInfos, dwgc);
                var AddInfos = AddSubElement(e界面名, "ADDINFOS");
                // AddAddInfos creates its own ADDINFOS element and SUMMARY element under the
                // ADDINFOS element made here.
                AddAddInfos(AddInfos, dwgc);
            }
        }

        /// <summary>
        /// Writes a nested OTHER_COST/OTHER_COST element. For each item in the fee table, every
        /// statistic becomes a child named after its key, encoded by QdName, with the value and its
        /// formula as VALUE and MEMO.
        /// </summary>
        void AddOtherCost(XElement xm, FyTable fy)
        {
            var otherCosts = AddSubElement(xm, "OTHER_COST");
            var otherCost = AddSubElement(otherCosts, "OTHER_COST");
            fy.Items.ForEach(other => other.各项统计值.Do(t =>
            {
                var xe = AddSubElement(otherCost, QdName(t.Key));
                var v = t.Value;
                AddAtt(xe, "VALUE", v.DoubleToStr());
                AddAtt(xe, "MEMO", v.计算公式);
            }));
        }

        /// <summary>
        /// Writes two groups: 工程费用 from the main statistics and 其他费用 from the other statistics.
        /// Each statistic becomes a 项目费 element with its name, value and formula. Because the names
        /// go into attributes, they need no encoding.
        /// </summary>
        void AddProjectCosts(XElement xe, ICalcedInfo fy)
        {
            var 工程费用 = xe.AddSubElement("工程费用");
            fy.各项统计值.Do(t =>
            {
                var 项目费 = 工程费用.AddSubElement("项目费");
                AddAtt(项目费, "费用名称", t.Key);
                var v = t.Value;
                AddAtt(项目费, "VALUE", v.DoubleToStr());
                AddAtt(项目费, "MEMO", v.计算公式);
            });
            var 其他费用 = xe.AddSubElement("其他费用");
            fy.各项其他统计值.Do(t =>
            {
                var 项目费 = 其他费用.AddSubElement("项目费");
                AddAtt(项目费, "费用名称", t.Key);
                var v = t.Value;
                AddAtt(项目费, "VALUE", v.DoubleToStr());
                AddAtt(项目费, "MEMO", v.计算公式);
            });
        }

        /// <summary>
        /// Flattens the statistics of every item into one flat list of COST elements, with the
        /// statistic key as id. If two items use the same key, the list holds several COST elements
        /// with the same id.
        /// </summary>
        void AddCosts(XElement xe, ICalcedInfo fy)
        {
            fy.Items.ForEach(other => other.各项统计值.Do(t =>
            {
                var item = xe.AddSubElement("COST");
                AddAtt(item, "id", t.Key);
                var v = t.Value;
                AddAtt(item, "VALUE", v.DoubleToStr());
                AddAtt(item, "MEMO", v.计算公式);
            }));
        }

        /// <summary>
        /// 添加单位工程
        /// </summary>
        void AddDwgcs(XElement projectGroup, Dwgc dwgc)
        {
            // The nodes of the unit work's tree are listed flat, in the order GetNodes returns
            // them. Each node becomes a SUB_ITEM, so the tree's nesting does not appear in the
            // XML.
            var e单位工程 = projectGroup.AddSubElement("UNIT_PROJECT");
            AddAtt(e单位工程, "file_id", dwgc.Id?.ToString());
            dwgc.树结构.GetNodes().ForEach(t =>
            {
                // A node that is not an XmItem becomes null here. GetXmItem returns at once for
                // null, so that node's SUB_ITEM stays empty but is still written.
                var item = t as XmItem;
                var e项目 = e单位工程.AddSubElement("SUB_ITEM");
                GetXmItem(item, e项目);
            });
            // LIST_PROJECT is appended after all the SUB_ITEM elements, inside UNIT_PROJECT.
            AddFxgcs(e单位工程, dwgc);
        }

        /// <summary>
        /// Writes TEMP_ANALYSIS with a MEASURE_TABLE typed by the sub-part work's specialty. Every
        /// node of its tree becomes an ITEM_BYTOTAL element. Cast throws InvalidCastException as
        /// soon as a node is not an XmItem.
        /// </summary>
        void AddCsxm(XElement projectItem, Fxgc fxgc)
        {
            var csxm = projectItem.AddSubElement("TEMP_ANALYSIS");
            AddAtt(csxm, "file_id", fxgc.Id?.ToString());

            var measureTable = csxm.AddSubElement("MEASURE_TABLE");
            // GetSpecialty turns a null specialty into "", and AddAtt then leaves TYPE out.
            AddAtt(measureTable, "TYPE", GetSpecialty(fxgc.专业类型));
            fxgc.树结构.GetNodes().Cast<XmItem>().Do(item =>
            {
                AddMeasureTableByTotal(measureTable, item);
                AddMeasureByPrice(measureTable, item);
            });

            var analysisTable = csxm.AddSubElement("ANALYSIS_TABLE");
        }

        /// <summary>
        /// Fills one ITEM_BYTOTAL in three steps: the item's code, name, unit, quantity, price and
        /// amount; then one child per value pair; then its branches.
        /// </summary>
        void AddMeasureTableByTotal(XElement measureTable, XmItem csItem)
        {
            var measureByTotal = measureTable.AddSubElement("ITEM_BYTOTAL");
            AddXmItemAttribute(csItem, measureByTotal);
            AddMeasureItemBytotal(measureByTotal, csItem);
            AddBranch(measureByTotal, csItem);
        }

        /// <summary>
        /// Hands AddBranches a callback that fills each branch element with the same attributes and
        /// value children as the top ITEM_BYTOTAL.
        /// </summary>
        void AddBranch(XElement measureByTotal, XmItem csItem)
        {
            measureByTotal.AddBranches(csItem, (xe, item) =>
            {
                AddXmItemAttribute(item, xe);
                AddMeasureItemBytotal(xe, item);
            });
        }

        /// <summary>
        /// Here the branch items come untyped. Any that are not an XmItem reach the callback as
        /// null, and AddXmItemAttribute writes nothing for them.
        /// </summary>
        void AddBranch(XElement measureByTotal, Fxgc fxgc)
        {
            measureByTotal.AddBranches(fxgc, (xe, item) =>
            {
                AddXmItemAttribute(item as XmItem, xe);
                AddMeasureItemBytotal(xe, item as XmItem);
            });
        }

        /// <summary>
        /// Each bill item becomes one PROPERTY element holding its item kind, its rates and the
        /// formulas for those rates.
        /// </summary>
        void AddListProjects(XElement listprojects, XmItem xmItem)
        {
            var norm = listprojects.AddSubElement("PROPERTY");
            AddGjlContent(norm, xmItem);
        }

        /// <summary>
        /// Writes, in this order: the PROPERTY element, the category elements, then the
        /// installation attributes.
        /// </summary>
        void AddWorkContent(XElement xe, XmTz tz)
        {
            AddListProjects(xe, tz);
            AddDe(xe, tz);
            AddResAtt(xe, tz);
        }

        /// <summary>
        /// Writes a fee table as a PROJECT_CONSTRUCTION with one COST per row (id, value, formula).
        /// The table's name is added last, as COST_NAME.
        /// </summary>
        void AddExpressElement(XElement xe, FyTable jsb)
        {
            var fy = AddSubElement(xe, "PROJECT_CONSTRUCTION");
            var costs = fy.AddSubElement("COSTS");
            jsb.Items.Do(t =>
            {
                var item = costs.AddSubElement("COST");
                AddAtt(item, "id", t.ID);
                AddAtt(item, "value", t.指标 ?? "".DoubleToStr());
                AddAtt(item, "memo", t.公式);
            });
            AddAtt(fy, "COST_NAME", jsb.Name);
        }

        /// <summary>
        /// Each pair from ToNpoiArray becomes a child named by its key, with the value in VALUE.
        /// The keys are used as they are, not passed through QdName, so each key must already be a
        /// valid XML name or the XElement constructor throws.
        /// </summary>
        void AddMeasureItemBytotal(XElement measureByTotal, XmItem csItem)
        {
            foreach (var t in csItem.ToNpoiArray())
            {
                var item = AddSubElement(measureByTotal, t.Key);
                AddAtt(item, "VALUE", t.Value);
            }
        }

        void AddMeasureByPrice(XElement measureTable, XmItem csItem)
        {
        }

        /// <summary>
        /// If PropItems is null, nothing is written. A property whose Value is null still gets an
        /// EXTINFO element, but with NAME only, because AddAtt drops the null VALUE.
        /// </summary>
        void AddAttrInfos(XElement projectItem, Dwgc dwgc)
        {
            // One EXTINFO a property of the unit work (工程属性), its name and value.
            if (dwgc.PropItems != null)
                foreach (GcProp prop in dwgc.PropItems)
                    AddAttValue(projectItem, "EXTINFO", prop.MC, prop.Value == null ? null : prop.Value.ToString());
        }

        /// <summary>
        /// Writes one EXTINFO for each entry of five lists, always in this order. NAME is the
        /// entry's ToString() and VALUE is its 附加值.
        /// </summary>
        void AddAttrInfos(XElement projectItem, XmTz xmtz)
        {
            xmtz.t01_tzgsbcs.ForEach(tzgsbc => AddAttValue(projectItem, "EXTINFO", tzgsbc, tzgsbc.附加值.DoubleToStr()));
            xmtz.t02_fbfxgcs.ForEach(fbfxgc => AddAttValue(projectItem, "EXTINFO", fbfxgc, fbfxgc.附加值.DoubleToStr()));
            xmtz.t03_dcsxnrs.ForEach(dcsxnr => AddAttValue(projectItem, "EXTINFO", dcsxnr, dcsxnr.附加值.DoubleToStr()));
            xmtz.cl.ZCFL.ZgcClAttachInfo.ForEach(clAttach => AddAttValue(projectItem, "EXTINFO", clAttach, clAttach.附加值.DoubleToStr()));
            xmtz.t04_gclqds.ForEach(gclqd => AddAttValue(projectItem, "EXTINFO", gclqd, gclqd.附加值.DoubleToStr()));
        }

        /// <summary>
        /// Writes ADDINFOS with the unit work's EntityId as id, a SUMMARY and the RESOURCES list.
        /// After that, it adds a second SUMMARY directly on projectItem, beside ADDINFOS.
        /// </summary>
        void AddAddInfos(XElement projectItem, Dwgc dwgc)
        {
            var AddInfos = AddSubElement(projectItem, "ADDINFOS");
            AddAtt(AddInfos, "id", dwgc.EntityId);
            AddSummary(AddInfos, dwgc);
            AddResource(AddInfos, dwgc.DwgcCl);
            XElement summary;
            AddSummary(projectItem, dwgc.ToCxZgc(), out summary);
        }

        void AddSummary(XElement projectItem, Dwgc dwgc)
        {
            var 合计汇总信息 = projectItem.AddSubElement("SUMMARY");
            AddSummary(合计汇总信息, dwgc.ToCxZgc());
        }

        /// <summary>
        /// Writes one RESOURCE element per line of the unit work's resource summary, holding its
        /// code, name and quantity.
        /// </summary>
        void AddResource(XElement projectItem, ClHzItemList cl)
        {
            var resources = projectItem.AddSubElement("RESOURCES");
            foreach (var item in cl)
            {
                var e0 = resources.AddSubElement("RESOURCE");
                e0.AddAtt("id", item.BH);
                e0.AddAtt("name", item.MC);
                e0.AddAtt("value", item.SL.DoubleToStr());
            }
        }

        /// <summary>
        /// Writes EXTRATABLE with one EXTRA per fee item of the calculated t06_hjdf table. Each
        /// EXTRA has the item's EntityId as REPORT_ID and one attribute per statistic, named
        /// through QdName. The attribute names must be distinct after encoding, because AddAtt
        /// throws on a repeated name.
        /// </summary>
        void AddExtraTable(XElement projectItem, Fxgc dxgc)
        {
            var extraGroup = projectItem.AddSubElement("EXTRATABLE");
            extraGroup.AddAtt("id", dxgc.Id?.ToString());
            dxgc.t06_hjdf.GetCalcedInfo().Items.ForEach(fyItem =>
            {
                var extra = extraGroup.AddSubElement("EXTRA");
                AddAtt(extra, "REPORT_ID", fyItem.EntityId);
                fyItem.各项统计值.Do(t => AddAtt(extra, QdName(t.Key), t.Value.DoubleToStr()));
            });
        }

        /// <summary>
        /// Follows the same pattern as EXTRATABLE for PROVISIONALS/PROVINSIONAL, but reads the
        /// table's FyItems rather than its Items.
        /// </summary>
        void AddProvisionalSums(XElement projectItem, Fxgc dxgc)
        {
            var provisionalSums = projectItem.AddSubElement("PROVISIONALS");
            provisionalSums.AddAtt("id", dxgc.Id?.ToString());
            dxgc.t02_zlje.FyItems.ForEach(fyItem =>
            {
                var provinsional = provisionalSums.AddSubElement("PROVINSIONAL");
                AddAtt(provinsional, "REPORT_ID", fyItem.EntityId);
                fyItem.各项统计值.Do(t => AddAtt(provinsional, QdName(t.Key), t.Value.DoubleToStr()));
            });
        }
        /// <summary>
        /// Follows the EXTRATABLE pattern for MATERIAPPRAISALS, with one MATERIAALPPRAISAL per item
        /// of t03_zgcl.
        /// </summary>
        void AddMaterialAppriaisals(XElement projectItem, Fxgc fxgc)
        {
            var materialAppriaisals = projectItem.AddSubElement("MATERIAPPRAISALS");
            materialAppriaisals.AddAtt("id", fxgc.Id?.ToString());
            fxgc.t03_zgcl.Items.ForEach(fyItem =>
            {
                var materialAppriaisal = materialAppriaisals.AddSubElement("MATERIAALPPRAISAL");
                AddAtt(materialAppriaisal, "REPORT_ID", fyItem.EntityId);
                fyItem.各项统计值.Do(t => AddAtt(materialAppriaisal, QdName(t.Key), t.Value.DoubleToStr()));
            });
        }

        /// <summary>
        /// Follows the EXTRATABLE pattern for SPECITYAPPRAISALS, with one entry per item of
        /// t04_zldj.
        /// </summary>
        void AddSpecityAppriaisals(XElement projectItem, Fxgc dxgc)
        {
            var specityAppriaisals = projectItem.AddSubElement("SPECITYAPPRAISALS");
            specityAppriaisals.AddAtt("id", dxgc.Id?.ToString());
            dxgc.t04_zldj.Items.ForEach(fyItem =>
            {
                var specityAppriaisal = specityAppriaisals.AddSubElement("SPECITYAPPRAISAL");
                AddAtt(specityAppriaisal, "REPORT_ID", fyItem.EntityId);
                fyItem.各项统计值.Do(t => AddAtt(specityAppriaisal, QdName(t.Key), t.Value.DoubleToStr()));
            });
        }

        /// <summary>
        /// Writes one DAYWork per tree node, with item_id and one attribute per ToNpoiArray pair.
        /// The keys are used unencoded, so each must already be a valid XML name.
        /// </summary>
        void AddDayWorks(XElement projectItem, Fxgc fxgc)
        {
            var dayWorksGroup = projectItem.AddSubElement("DAYWorks");
            dayWorksGroup.AddAtt("id", fxgc.Id?.ToString());
            fxgc.树结构.GetNodes().Cast<XmItem>().Do(item =>
            {
                var dayWork = dayWorksGroup.AddSubElement("DAYWork");
                AddAtt(dayWork, "item_id", item.EntityId);
                item.ToNpoiArray().Do(t => AddAtt(dayWork, t.Key.ToString(), t.Value));
            });
        }

        /// <summary>
        /// Follows the EXTRATABLE pattern for SERVICECOSTS, reading t05_zyfyb.
        /// </summary>
        void AddServiceCosts(XElement projectItem, Fxgc dxgc)
        {
            var serviceCostsGroup = projectItem.AddSubElement("SERVICECOSTS");
            serviceCostsGroup.AddAtt("id", dxgc.Id?.ToString());
            dxgc.t05_zyfyb.Items.ForEach(fyItem =>
            {
                var serviceCosts = serviceCostsGroup.AddSubElement("SERVICECOST");
                AddAtt(serviceCosts, "REPORT_ID", fyItem.EntityId);
                fyItem.各项统计值.Do(t => AddAtt(serviceCosts, QdName(t.Key), t.Value.DoubleToStr()));
            });
        }

        /// <summary>
        /// Follows the EXTRATABLE pattern for CLAIMSCOSTS, reading t061_klfy.
        /// </summary>
        void AddClaimsCosts(XElement projectItem, Fxgc dxgc)
        {
            var claimsCosts = projectItem.AddSubElement("CLAIMSCOSTS");
            claimsCosts.AddAtt("id", dxgc.Id?.ToString());
            dxgc.t061_klfy.Items.ForEach(fyItem =>
            {
                var claimsCost = claimsCosts.AddSubElement("CLAIMSCOST");
                AddAtt(claimsCost, "REPORT_ID", fyItem.EntityId);
                fyItem.各项统计值.Do(t => AddAtt(claimsCost, QdName(t.Key), t.Value.DoubleToStr()));
            });
        }

        /// <summary>
        /// Follows the EXTRATABLE pattern for SITEVISACOSTS, reading t051_xcqzfy.
        /// </summary>
        void AddSiteInstructionCosts(XElement projectItem, Fxgc dxgc)
        {
            var sitevisaCosts = projectItem.AddSubElement("SITEVISACOSTS");
            sitevisaCosts.AddAtt("id", dxgc.Id?.ToString());
            dxgc.t051_xcqzfy.Items.ForEach(fyItem =>
            {
                var sitevisaCost = sitevisaCosts.AddSubElement("SITEVISACOST");
                AddAtt(sitevisaCost, "REPORT_ID", fyItem.EntityId);
                fyItem.各项统计值.Do(t => AddAtt(sitevisaCost, QdName(t.Key), t.Value.DoubleToStr()));
            });
        }

        /// <summary>
        /// Writes one TAXS element from the t062_tax table, holding its index, code, rate and
        /// formula.
        /// </summary>
        void AddTax(XElement projectItem, Fxgc dxgc)
        {
            var tyj = dxgc.t062_tax;
            var tax = projectItem.AddSubElement("TAXS");
            AddAtt(tax, "TABLE_INDEX", tyj.Index.ToString());
            AddAtt(tax, "TAX_CODE", tyj.Code);
            AddAtt(tax, "TAX_RATE", tyj.比例.DoubleToStr());
            AddAtt(tax, "TAX_MARK", tyj.公式);
        }

        /// <summary>
        /// Follows the same shape as TAXS for the t07_fljjf table, writing STATUTORYFEES.
        /// </summary>
        void AddStatutoryFees(XElement projectItem, Fxgc dxgc)
        {
            var sfy = dxgc.t07_fljjf;
            var statutoryFees = projectItem.AddSubElement("STATUTORYFEES");
            AddAtt(statutoryFees, "TABLE_INDEX", sfy.Index.ToString());
            AddAtt(statutoryFees, "FEE_CODE", sfy.Code);
            AddAtt(statutoryFees, "FEE_RATE", sfy.比例.DoubleToStr());
            AddAtt(statutoryFees, "FEE_MARK", sfy.公式);
        }

        /// <summary>
        /// Fills LIST_PROJECT from the unit work's groups in a fixed order: t1, t2, t3, t5, t4,
        /// then t8. Only the t5 entries also add DAYWorks, TAXS and STATUTORYFEES.
        /// </summary>
        void AddFxgcs(XElement projectItem, Dwgc dwgc)
        {
            var listProjects = projectItem.AddSubElement("LIST_PROJECT");
            dwgc.t1_flgcs.ForEach(t => AddListProjects(listProjects, t));
            dwgc.t2_glrgrys.ForEach(t => AddListProjects(listProjects, t));
            dwgc.t3_zcxms.ForEach(t => AddListProjects(listProjects, t));
            dwgc.t5_jsdlgcs.ForEach(t =>
            {
                AddListProjects(listProjects, t);
                AddDayWorks(listProjects, t);
                AddTax(listProjects, t);
                AddStatutoryFees(listProjects, t);
            });//计税段落
            dwgc.t4_cgfbgcs.ForEach(cgfbgc =>
            {
                AddListProjects(listProjects, cgfbgc);
                // For each bill item, the tree is cut down to the nodes whose XmId equals the
                // item's EntityId, and the result is stored on the item as t50_syxmxx. This
                // changes the model, not the XML. It runs after that entry's PROPERTY elements
                // have been written.
                cgfbgc.GetXmLists().ForEach(xm =>
                {
                    var skeleton = cgfbgc.树结构.ToSkeleton(t => t.XmId == xm.EntityId, false);
                    xm.t50_syxmxx = skeleton.ToXmSyxmxx();
                });
            });
            dwgc.t8_qtxms.ForEach(t => AddListProjects(listProjects, t));
        }

        /// <summary>
        /// Writes three elements: the item's category id, its GLGC category, and a list of
        /// CHILDREN_CATEGORY elements, one for each child-category id.
        /// </summary>
        void AddDe(XElement listProjects, XmItem xm)
        {
            listProjects.AddSubElement("PROJECT_CATEGORY", xm.ID);
            listProjects.AddSubElement("GLGC_CATEGORY", xm.GLGCFLID);
            listProjects.AddSubElement("CHILDREN_CATEGORIES")
                        .AddSubs(xm.子类别Ids, "CHILDREN_CATEGORY");
        }

        /// <summary>
        /// Writes ITEM_KIND, then ten rate elements, then ten formula elements that reuse the same
        /// ten element names. As a result, each name appears twice under PROPERTY: first with the
        /// value, then with the formula.
        /// </summary>
        void AddGjlContent(XElement norm, XmItem xmItem)
        {
            norm.AddSubElement("ITEM_KIND").AddAtt("VALUE", xmItem.科目.ToString());
            var needValues = new[] {
             new KeyValuePair<string, string>("ARTIFICIAL_RATE", "人工费"),
             new KeyValuePair<string, string>("MATERIAL_RATE", "材料费"),
             new KeyValuePair<string, string>("M_DESIALER_RATE", "设备费"),
             new KeyValuePair<string, string>("DESIAL_RATE", "仪表"),
             new KeyValuePair<string, string>("MANAGE_RATE", "管理费"),
             new KeyValuePair<string, string>("PROFIT_RATE", "利润"),
             new KeyValuePair<string, string>("CONTIGENCY", "风险费用"),
             new KeyValuePair<string, string>("CONSTRUCT_RATE", "措施费"),
             new KeyValuePair<string, string>("TAX_RATE", "税金"),
             new KeyValuePair<string, string>("COMPANY_MODULORATE", "独立费")};
            // Each Chinese fee name is turned into an index by GStrNameToIndex. That index then
            // picks the entry of ModulusArr. For example, ARTIFICIAL_RATE takes the ModulusArr
            // entry at the index returned for "人工费".
            needValues.Do((t) => norm.AddSubElement(t.Key).AddAtt("VALUE", xmItem.XmGljPrice.ModulusArr[(int)GXmGljPrice.GStrNameToIndex(t.Value)]));
            var needFormats = new[] {
         new KeyValuePair<string, string>("ARTIFICIAL_RATE", "FORMATARTIFICIAL"),
         new KeyValuePair<string, string>("MATERIAL_RATE", "FORMATMATERIAL"),
         new KeyValuePair<string, string>("M_DESIALER_RATE", "FORMATMDESIALER"),
         new KeyValuePair<string, string>("DESIAL_RATE", "FORMATDESIAL"),
         new KeyValuePair<string, string>("MANAGE_RATE", "FORMATMANAGE"),
         new KeyValuePair<string, string>("PROFIT_RATE", "FORMATPROFIT"),
         new KeyValuePair<string, string>("CONTIGENCY", "FORMATRISK"),
         new KeyValuePair<string, string>("CONSTRUCT_RATE", "FORMATCONSTRUCT"),
         new KeyValuePair<string, string>("TAX_RATE", "FORMATTAX"),
         new KeyValuePair<string, string>("COMPANY_MODULORATE", "FORMATCOMPANYMODULORATE")};
            // The FORMAT… names are looked up through the same GStrNameToIndex. The index found is
            // then cast to E费用序号 to fetch the formula.
            needFormats.Do((t) => norm.AddSubElement(t.Key).AddAtt("VALUE", xmItem.XmGljPrice.GetGljFormula((GXmGljPrice.E费用序号)GXmGljPrice.GStrNameToIndex(t.Value))));
        }

        /// <summary>
        /// Writes INSTALL_ATTRIBUTE with three value children and then three formula children,
        /// again reusing the element names.
        /// </summary>
        void AddResAtt(XElement resElements, XmItem xm)
        {
            var items = resElements.AddSubElement("INSTALL_ATTRIBUTE");
            // Installation lookups apply to installation works and to items flagged as physical
            // quantity.
            var isResInstall = xm.专业类别 == 专业类别.安装工程 || xm.是否实物量;
            var needValues = new[] { new KeyValuePair<string, string>("INSTALL_CHANGE_RATE", "换算系数"),
                                     new KeyValuePair<string, string>("INSTALL_QUNAITIY_VALUE", "全价"),
                                     new KeyValuePair<string, string>("INSTALL_SEPCIAL_VALUE", "特性"), };
            needValues.Do(t => items.AddSubElement(t.Key).AddAtt("VALUE", isResInstall ? xm.安装部件.Get(H工料机名称CODE.人工费, t.Value) : xm.安装部件.Get(t.Value, "人工")));
            var needFormats = new[] {
            new KeyValuePair<string, string>("INSTALL_CHANGE_RATE", "换算系数公式"),
            new KeyValuePair<string, string>("INSTALL_QUNAITIY_VALUE", "全价公式"),
            new KeyValuePair<string, string>("INSTALL_SEPCIAL_VALUE", "特性公式"), };
            needFormats.Do(t => items.AddSubElement(t.Key).AddAtt("VALUE", isResInstall ? xm.安装部件.Get(H工料机名称CODE.人工费, t.Value) : xm.安装部件.Get(t.Value, "人工")));
        }

        /// <summary>
        /// A sub-part work's PROPERTY entries are those of its bill items.
        /// </summary>
        void AddListProjects(XElement listprojects, Fxgc fxgc)
        {
            fxgc.GetXmLists().ForEach(xm => AddListProjects(listprojects, xm));
        }

        /// <summary>
        /// A unit work's costs are those of its calculation.
        /// </summary>
        void AddCosts(XElement xe, Dwgc dwgc)
        {
            AddCosts(xe, dwgc.GetCalcedInfo());
        }

        /// <summary>
        /// A SUMMARY of the calculated values: one ITEM each, its name, value and formula.
        /// </summary>
        void AddSummary(XElement summary, ICalcedInfo info)
        {
            // The statistic names are written as attribute values, so unlike element names they
            // are not encoded.
            info.各项统计值.Do(t =>
            {
                var item = summary.AddSubElement("ITEM");
                AddAtt(item, "NAME", t.Key);
                AddAtt(item, "VALUE", t.Value.DoubleToStr());
                AddAtt(item, "MEMO", t.Value.计算公式);
            });
        }

        void AddSummary(XElement projectItem, ICalcedInfo info, out XElement summary)
        {
            summary = projectItem.AddSubElement("SUMMARY");
            AddSummary(summary, info);
        }

        /// <summary>
        /// The catalog's name (project, unit work) as the element's NAME.
        /// </summary>
        void AddSystemInfo(XElement e, GcCatalog catalog)
        {
            AddAtt(e, "NAME", catalog.Name);
        }

        /// <summary>
        /// The project file the data comes from.
        /// </summary>
        void AddOptions(XElement doc, Document zGc)
        {
            var options = AddSubElement(doc, "OPTIONS");
            // A project with no FileName gives "". Path.GetFileName returns "" for that, and
            // AddAtt then leaves FILE_NAME out.
            AddAtt(options, "FILE_NAME", System.IO.Path.GetFileName(zGc.FileName ?? ""));
        }

        void AddProjectInfo(XElement projectInfo, Document zGc)
        {
            // Uses PrName when GcInfo exists and PrName is non-empty. Otherwise it uses the
            // document's name.
            AddAtt(projectInfo, "PROJECT_NAME", zGc.GcInfo != null && !string.IsNullOrEmpty(zGc.GcInfo.PrName) ? zGc.GcInfo.PrName : zGc.Name);
        }

        /// <summary>
        /// The project's attributes and additional infos are those of its unit works, one after another.
        /// </summary>
        void AddAttrInfos(XElement projectItem, Document zGc)
        {
            zGc.t0_projectinfo.Dwgcs.ForEach(dwgc => AddAttrInfos(projectItem, dwgc));
        }

        void AddAddInfos(XElement projectItem, Document zGc)
        {
            // Works like AddAttrInfos: every unit work writes its own ADDINFOS and SUMMARY into
            // the same element, one after another.
            zGc.t0_projectinfo.Dwgcs.ForEach(dwgc => AddAddInfos(projectItem, dwgc));
        }

        /// <summary>
        /// The client-supplied (甲供) resource lines of the project, one SPECIFY_MATERIAL each.
        /// </summary>
        void AddSpecifyMaterial(XElement doc, Document zGc)
        {
            var materials = AddSubElement(doc, "SPECIFY_MATERIALS");
            // Only lines whose ClTsbz is exactly "甲供" are taken. The foreach casts each remaining
            // line to HLItem.
            foreach (HLItem line in zGc.GetHlItems(false).Where(t => t.ClTsbz == "甲供"))
            {
                var material = AddSubElement(materials, "SPECIFY_MATERIAL");
                AddAtt(material, "CODE", line.BH);
                AddAtt(material, "NAME", line.MC);
                AddAtt(material, "UNIT", line.DW);
                AddAtt(material, "QUANTITY", line.SL.DoubleToStr());
                AddAtt(material, "PRICE", line.DJ.DoubleToStr());
            }
        }

        /// <summary>
        /// A fee or statistic name as an XML name (characters XML names do not take are encoded).
        /// </summary>
        static string QdName(string key)
        {
            // XmlConvert encodes characters that XML names do not allow. For example, "a b"
            // becomes "a_x0020_b". Different keys therefore stay different names.
            return System.Xml.XmlConvert.EncodeLocalName(key);
        }

        /// <summary>
        /// A bill item or ration: its attributes, then its resource lines.
        /// </summary>
        void GetXmItem(XmItem item, XElement e)
        {
            if (item == null)
                return;
            AddXmItemAttribute(item, e);
            // OfType keeps only HLItem entries, so null entries and other kinds of entries are
            // skipped, not written.
            foreach (HLItem line in item.HLItems.OfType<HLItem>())
            {
                var resource = AddSubElement(e, "RESOURCE");
                AddAtt(resource, "CODE", line.BH);
                AddAtt(resource, "NAME", line.MC);
                AddAtt(resource, "UNIT", line.DW);
                AddAtt(resource, "QUANTITY", line.SL.DoubleToStr());
                AddAtt(resource, "PRICE", line.DJ.DoubleToStr());
            }
        }

        void AddXmItemAttribute(XmItem item, XElement e)
        {
            // A null item writes nothing, so the element keeps whatever it already has.
            if (item == null)
                return;
            AddAtt(e, "CODE", item.BH);
            AddAtt(e, "NAME", item.MC);
            AddAtt(e, "UNIT", item.DW);
            AddAtt(e, "QUANTITY", item.SL.DoubleToStr());
            AddAtt(e, "PRICE", item.DJ.DoubleToStr());
            AddAtt(e, "AMOUNT", item.HJ.DoubleToStr());
        }

        /// <summary>
        /// Returns the specialty's ToString() text, or "" when it is null.
        /// </summary>
        static string GetSpecialty(object specialty)
        {
            return specialty == null ? "" : specialty.ToString();
        }

        /// <summary>
        /// Adds one element with NAME taken from the item's text and VALUE from value. If either is
        /// null or blank, that attribute is left out, but the element is still added.
        /// </summary>
        void AddAttValue(XElement projectItem, string elementName, object item, string value)
        {
            var e = AddSubElement(projectItem, elementName);
            AddAtt(e, "NAME", item == null ? null : item.ToString());
            AddAtt(e, "VALUE", value);
        }

        /// <summary>
        /// Asks the file to write (建设工程造价数据, .xml) and writes the project's cost data to it:
        /// the root element holds what SetZgc gathers from the open project.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            string path;
            // The suggested file name is the document's name plus ".xml". The filter only lets the
            // user choose .xml files.
            using (var dialog = new System.Windows.Forms.SaveFileDialog { Filter = "建设工程造价数据(*.xml)|*.xml", FileName = workspace.Document.Name + ".xml" })
            {
                // When the dialog is cancelled, the method returns without building or writing
                // anything.
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;
                path = dialog.FileName;
            }
            // The tree is built only after a path has been chosen. Building it reads the project
            // but does not save it.
            var root = new XElement("CONSTRUCTION_PROJECT");
            SetZgc(root, workspace.Document);
            try
            {
                // Save overwrites any existing file at the path, and writes a UTF-8 XML
                // declaration.
                new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(path);
            }
            catch (System.Exception ex) when (ex is System.IO.IOException || ex is System.UnauthorizedAccessException)
            {
                // A file that can't be written there (its folder is a file, or refuses access) is told.
                System.Windows.Forms.MessageBox.Show("建设工程造价数据导出失败：" + ex.Message, "提示");
                // Only I/O and access errors are caught and reported. Any other exception,
                // including one from building the tree, propagates to the caller.
                return null;
            }
            System.Windows.Forms.MessageBox.Show("建设工程造价数据导出成功：" + path, "提示");
            return null;
        }

    }
}
