/*
 * Copies values in both directions between RationData, ListingData and material data objects and
 * the model's XmItem and HLItem rows. Most writes are chained A(key, value) calls, and the keys
 * differ by layout: listing rows use DM/MC/DW, Data2DeItem rows SBBH/DEMC/DEDW/DEDJ, so a reader
 * must use the keys its writer used. Material rows all pass through a Data2HlItem overload, whose
 * result depends on GlobalConfig.IsCTZR and on the group that SpecialtyName or debh falls into.
 * The list-filling methods append to the list they are given and never clear it.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    public static class DataConvertUtils
    {
        /// <summary>
        /// Four values go to XmItem properties and the rest to attributes; JiZh01 to JiZh03 land
        /// under JIZH1 to JIZH3 and PersonNum under CL, keys no other writer here uses.
        /// </summary>
        public static void Data2Yzgj(RationData ration, XmItem xmItem)
        {
            xmItem.SBBH = ration.RationCode;
            xmItem.Name = ration.Name;
            xmItem.Unit = ration.Unit;
            xmItem.JE = ration.Price;
            xmItem.A("JIZH1", ration.JiZh01);
            xmItem.A("JIZH2", ration.JiZh02);
            xmItem.A("JIZH3", ration.JiZh03);
            xmItem.A("CL", ration.PersonNum);
            xmItem.A("DeUnit", ration.DeUnit);
            xmItem.A("Level", ration.RationLevel);
            xmItem.A("Dollar", ration.Dollar);
            xmItem.A("RationType", ration.RationType);
        }

        /// <summary>
        /// Builds a fresh item; the overload below fills an existing one and does not clear it
        /// first.
        /// </summary>
        public static XmItem Data2QdItem(ListingData listingData)
        {
            var xmItem = new XmItem();
            Data2QdItem(listingData,xmItem);
            return xmItem;
        }

        /// <summary>
        /// Booleans are stored as "1" or "0", and some keys differ from the property names
        /// (IsCalcWaste goes to ExportToOther, IsAutoFit to AutoAdjust, Remark to Cllt). XMTZ holds
        /// what WinConsole.Instance.SetPrimaryValue returns for ProjectProperty.
        /// </summary>
        public static void Data2QdItem(ListingData listingData, XmItem xmItem)
        {
            xmItem
            .A("DM", listingData.ItemCode)
            .A("MC", listingData.ItemName)
            .A("DW", listingData.Unit)
            .A("GCL", listingData.WorkAmount)
            .A("XMTZ", WinConsole.Instance.SetPrimaryValue(listingData.ProjectProperty))
            .A("AddYs", listingData.Comment)
            .A("SBBH", listingData.RationCode)
            .A("Taxable", listingData.Taxable?"1":"0")
            .A("SortType", listingData.SortType)
            .A("Cllt", listingData.Remark)
            .A("ExportToOther", listingData.IsCalcWaste ? "1" : "0")
            .A("MeasureItem", listingData.IsMeasure ? "1" : "0")
            .A("AutoAdjust", listingData.IsAutoFit ? "1" : "0")//强制调整人材机
            .A("HlSum",listingData.MaterialTotalAmount)
            .A("ComprehensivePrice",listingData.MarketCostOfAutoFit)
            .A("OldJe",listingData.RationTotalAmount)
            ;
        }

        /// <summary>
        /// Fills through the overload that calls Clear first, so the new item gets only the
        /// SBBH/DEMC/DEDW-style keys.
        /// </summary>
        public static XmItem Data2DeItem(RationData rationData)
        {
            var xmItem = new XmItem();
            Data2DeItem(rationData, xmItem);
            return xmItem;
        }

        /// <summary>
        /// Nothing is cleared, so attributes already on the item that these keys don't cover are
        /// kept; Data2RationDataNew writes the same keys and also adds fee children.
        /// </summary>
        public static void Data2RationData(RationData rationData, XmItem xmItem)
        {
            xmItem
            .A("DM", rationData.RationCode)
            .A("MC", rationData.Name)
            .A("DW", rationData.Unit)
            .A("Dollar", rationData.Dollar)
            .A("JE", rationData.Price)
            .A("zb_cost", rationData.JiZh01)
            .A("ws_cost", rationData.JiZh02)
            .A("Utilities_cost", rationData.JiZh03)
            .A("FormId", rationData.RationForm)
            .A("Level", rationData.RationLevel)
            .A("DeUnit", rationData.DeUnit)
            .A("ZndjCode", rationData.ZndjCode)
            .A("IsZl", rationData.IsZl? "1": "0")
            .A("IsMarket", rationData.IsMarket? "1" : "0")
            .A("XzProject", rationData.XzProject)
            .A("PullForm", rationData.PullForm)
            ;
        }

        public static void Data2RationDataNew(RationData rationData, XmItem xmItem)
        {
            xmItem
            .A("DM", rationData.RationCode)
            .A("MC", rationData.Name)
            .A("DW", rationData.Unit)
            .A("Dollar", rationData.Dollar)
            .A("JE", rationData.Price)
            .A("zb_cost", rationData.JiZh01)
            .A("ws_cost", rationData.JiZh02)
            .A("Utilities_cost", rationData.JiZh03)
            .A("FormId", rationData.RationForm)
            .A("Level", rationData.RationLevel)
            .A("DeUnit", rationData.DeUnit)
            .A("ZndjCode", rationData.ZndjCode)
            .A("IsZl", rationData.IsZl ? "1" : "0")
            .A("IsMarket", rationData.IsMarket ? "1" : "0")
            .A("XzProject", rationData.XzProject)
            .A("PullForm", rationData.PullForm)
            ;

            // Each fee item becomes a new child appended to xmItem; nothing removes old children,
            // so a second call on the same item adds a second set.
            foreach (var fyi in rationData.Fy)
            {
                XmItem xmItem2 = new XmItem();

                DataConvertUtils.Data2FyItem(fyi, xmItem2);

                // Set after Data2FyItem, so the user's DefaultTax setting replaces any Taxable
                // that call wrote.
                xmItem2.A("Taxable", WinConsole.Instance.UserConfig.DefaultTax ? "1" : "0");

                // DEMC text becomes a code: "定额" gives "1", "机械" "2", "人工" "3"; any other DEMC is
                // not rewritten here.
                if ("定额".Equals(fyi.DEMC)) xmItem2.A("DEMC", "1");
                else if ("机械".Equals(fyi.DEMC)) xmItem2.A("DEMC", "2");
                else if ("人工".Equals(fyi.DEMC)) xmItem2.A("DEMC", "3");

                xmItem.Add(xmItem2);
            }
        }

        public static void Data2DeItem(RationData rationData, XmItem xmItem)
        {
            // Unlike Data2RationData, Clear runs before the writes, so earlier contents it removes
            // cannot mix with the keys below; Data2DeItem2(XmItem, XmItem, double) reads these
            // keys back.
            xmItem.Clear();
            xmItem
            .A("SBBH", rationData.RationCode)
            .A("DEMC", rationData.Name)
            .A("DEDW", rationData.Unit)
            .A("gclDemos", rationData.Dollar)
            .A("DEDJ", rationData.Price)
            .A("zb_cost", rationData.JiZh01)
            .A("ws_cost", rationData.JiZh02)
            .A("Utilities_cost", rationData.JiZh03)
            .A("FormId", rationData.RationForm)
            .A("Level", rationData.RationLevel)
            .A("DeUnit", rationData.DeUnit)
            .A("ZndjCode", rationData.ZndjCode)
            .A("IsZl", rationData.IsZl ? "1" : "0")
            .A("IsMarket", rationData.IsMarket ? "1" : "0")
            .A("XzProject", rationData.XzProject)
            .A("PullForm", rationData.PullForm)
            ;
        }

        /// <summary>
        /// Unlike Data2HlItems2, this also rewrites the source's HlsmMark and copies it into each
        /// row's Remark.
        /// </summary>
        public static void Data2HlItems(IEnumerable<IMaterialData> materialDatas, HLList hlItems,string SpecialtyName,string debh)
        {
            foreach (var material in materialDatas)
            {
                var hlItem = new HLItem();
                Data2HlItem(material, hlItem, SpecialtyName, debh);


                //从材料表一个id=2处->进度款系数
                if ("进度款材料系数".Equals(material.HlsmMark))
                {
                    // Writes to the caller's material, which keeps "进度款调差" after the call.
                    material.HlsmMark = "进度款调差";
                }
                // Replaces the Remark that Data2HlItem wrote, including the MarketPriceStatus_Name
                // text it sets for the first specialty group.
                hlItem.Remark = material.HlsmMark;
                hlItems.Add(hlItem);
            }
        }

        /// <summary>
        /// MC and DW are read before Remove runs, which is why the writes come first; DM and JE
        /// stay as they are.
        /// </summary>
        public static void RevertData2DeItemXttz(XmItem xmItem)
        {
            xmItem.A("DEMC", xmItem["MC"]);
            xmItem.A("DEDW", xmItem["DW"]);
            xmItem.Remove("MC");
            xmItem.Remove("DW");
        }


        /// <summary>
        /// Acts only when Remark is exactly "调差材料"; otherwise nothing changes and the result is
        /// false.
        /// </summary>
        public static bool RevertData2HlItemsXttz(HLItem hlItem, string SpecialtyName, string debh)
        {
            if ("调差材料".Equals(hlItem.Remark))
            {
                hlItem.Remark = "进度款材料系数";
                hlItem.MaterialCode = "CL20001";
                hlItem.MaterialName = "进度款调差";
                hlItem.MaterialUnit = "系数";
                // A null or empty debh also picks this name. The 市政工程 check runs later and wins:
                // SpecialtyName "市政工程" with an empty debh first gets "调差材料", then "市场价折算系数".
                if ("土建工程".Equals(SpecialtyName)
                 || "预算专业".Equals(SpecialtyName)
                 || "土建定额".Equals(debh)
                 || string.IsNullOrEmpty(debh))
                {
                    hlItem.MaterialName = "调差材料";
                }
                if ("市政工程".Equals(SpecialtyName))
                {
                    hlItem.MaterialName = "市场价折算系数";    
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rows are read as XmItem and cast to HLItem with as; each gives one appended
        /// MaterialData.
        /// </summary>
        public static void Data2MaterialDatas(IList<IMaterialData> materialDatas, HLList hlItems)
        {
            foreach (XmItem material in hlItems)
            {
                IMaterialData materialData =  new MaterialData();
                var hlItem = material as HLItem;
                Data2MaterialData((MaterialData)materialData, hlItem);
                // These run after Data2MaterialData, so they replace the HlName it copied: a row
                // named "进度款调差" ends with HlsmMark "进度款调差" and HlName "进度系" whatever its own
                // HlName.
                if ("进度款".Equals(hlItem.MaterialName))
                {
                    materialData.HlsmMark = "进度系";
                    materialData.HlName = "进度系";
                }

                if ("进度款调差".Equals(hlItem.MaterialName))
                {
                    materialData.HlsmMark = "进度款调差";
                    materialData.HlName = "进度系";
                }

                materialDatas.Add(materialData);
            }
        }

        /// <summary>
        /// The same copy as Data2MaterialDatas without its name-based HlsmMark and HlName marks.
        /// </summary>
        public static void Data2MaterialDatasNew(IList<IMaterialData> materialDatas, HLList hlItems)
        {
            foreach (HLItem hlItem in hlItems)
            {
                IMaterialData materialData = new MaterialData();
                var hlItem2 = hlItem as HLItem;
                Data2MaterialData((MaterialData) materialData, hlItem2);
                materialDatas.Add(materialData);
            }
        }

        public static HLItem Data2HlItem(MaterialData material, string SpecialtyName, string debh)
        {
            var hlItem = new HLItem();
            Data2HlItem(material, hlItem, SpecialtyName, debh);
            return hlItem;
        }

        /// <summary>
        /// IsZl and IsMarketPrice become true only for the exact string "1", so "0", "true" or null
        /// give false; Hl is parsed with GetValueAsDouble.
        /// </summary>
        public static void Data2MaterialData(MaterialData material, HLItem hlItem)
        {
            material.MaterialCode = hlItem.MaterialCode;
            material.MaterialName = hlItem.MaterialName;
            material.MaterialUnit = hlItem.MaterialUnit;
            material.Price = hlItem.Price;
            material.Dollar = hlItem.Dollar;
            material.Zbcost = hlItem.Zbcost;
            material.Wscost = hlItem.Wscost;
            material.Utilitiescost = hlItem.Utilitiescost;
            material.Instruction = hlItem.Instruction;
            material.MaterialForm = hlItem.MaterialForm;
            material.MaterialLevel = hlItem.MaterialLevel;
            material.Remark = hlItem.Remark;
            material.Characteristic = hlItem.Characteristic;
            material.IsZl = "1".Equals(hlItem.IsZl);
            material.MarketPriceStatu = hlItem.MarketPriceStatu;
            material.IsMarketPrice = "1".Equals(hlItem.IsMarketPrice);
            material.HlMarketPrice = hlItem.HlMarketPrice;//2019-02-18
            material.PullForm = hlItem.PullForm;
            material.Hl = hlItem.Hl.GetValueAsDouble();
            material.RateType = hlItem.RateType;
            // When the row's HlName is null or empty, the material keeps the HlName it already
            // had.
            if (!string.IsNullOrEmpty(hlItem.HlName))
            {
                material.HlName = hlItem.HlName;
            }
        }

        /// <summary>
        /// The group lists below decide the rest: the first sets the Znji fields and SortType, the
        /// second keeps the copied Price, and a name in neither list replaces Price with RealPrice.
        /// </summary>
        public static void Data2HlItem(IMaterialData material, HLItem hlItem,string SpecialtyName,string debh)
        {
            // Under IsCTZR the row's MaterialCode is the material's Znjicode, not its
            // MaterialCode.
            if(GlobalConfig.IsCTZR)
            {
                hlItem.MaterialCode = material.Znjicode;
            }
            else
            {
                hlItem.MaterialCode = material.MaterialCode;
            }
            hlItem.MaterialName = material.MaterialName;
            hlItem.MaterialUnit = material.MaterialUnit;
            hlItem.Remark = material.Remark;
            hlItem.Price = material.Price;
            hlItem.Hl = material.Hl;
            hlItem.Dollar = material.Dollar;
            hlItem.Zbcost = material.Zbcost;
            hlItem.Wscost = material.Wscost;
            hlItem.Utilitiescost = material.Utilitiescost;
            hlItem.Instruction = material.Instruction;
            hlItem.MaterialForm = material.MaterialForm;
            hlItem.MaterialLevel = material.MaterialLevel;
            hlItem.Characteristic = material.Characteristic;
            // Booleans become "1"/"0" strings, which Data2MaterialData reads back by comparing
            // with "1".
            hlItem.IsZl = material.IsZl ? "1":"0";
            hlItem.MarketPriceStatu = material.MarketPriceStatu;
            hlItem.IsMarketPrice = material.IsMarketPrice ? "1" : "0";
            hlItem.HlMarketPrice = material.HlMarketPrice;//2019-02-18
            hlItem.PullForm = material.PullForm;
            // Stores what SjFacDetail.Delete returns for the blank-ZjSjfacType predicate under
            // IsAutoUnitPrice, and for the non-blank one under IsManualUnitPrice.
            hlItem.D("IsAutoUnitPrice", material.SjFacDetail.Delete(x => string.IsNullOrWhiteSpace(x.ZjSjfacType)));
            hlItem.D("IsManualUnitPrice", material.SjFacDetail.Delete(x => !string.IsNullOrWhiteSpace(x.ZjSjfacType)));
            // Only SpecialtyName selects this step, and Remark is computed from the row itself, so
            // it must follow the copies above.
            if ("建筑安装工程A取费专业".Equals(SpecialtyName)
             || "市政工程A取费专业".Equals(SpecialtyName)
             || "安装工程A取费专业".Equals(SpecialtyName)
             || "电力建筑工程（乙）".Equals(SpecialtyName)
             || "风电工程专业".Equals(SpecialtyName)
                )
            {
                hlItem.Remark = CxBridge.MarketPriceStatus_Name(hlItem);
            }
            // debh also matches here, so a row can skip the Remark step: SpecialtyName "" with
            // debh "省内安装工程预算定额" gets the Znji fields and SortType but keeps the material's Remark.
            if ("建筑安装工程A取费专业".Equals(SpecialtyName)
             || "市政工程A取费专业".Equals(SpecialtyName)
             || "安装工程A取费专业".Equals(SpecialtyName)
             || "电力建筑工程（乙）".Equals(SpecialtyName)
             || "风电工程专业".Equals(SpecialtyName)
             || "省内市政工程预算定额".Equals(debh)
             || "省内建筑与装饰工程预算定额".Equals(debh)
             || "省内安装工程预算定额".Equals(debh)
             || "省内电力建筑工程（乙）预算定额".Equals(debh)
             || "省内市政风电工程预算定额".Equals(debh)
                )
            {
                if(GlobalConfig.IsCTZR)
                {
                    // The row's unit and code win, and the earlier Znji values come back only when
                    // those are blank; MaterialCode came from material.Znjicode, so a non-blank
                    // one is copied back into Znjicode.
                    string tmpUnit = hlItem.Znjiunit;
                    string tmpCode = hlItem.Znjicode;

                    hlItem.Znjiunit = hlItem.MaterialUnit;
                    hlItem.Znjicode = hlItem.MaterialCode;

                    if (string.IsNullOrWhiteSpace(hlItem.Znjiunit))
                        hlItem.Znjiunit = tmpUnit;
                    if (string.IsNullOrWhiteSpace(hlItem.Znjicode))
                        hlItem.Znjicode = tmpCode;
                }
                else
                {
                    hlItem.Znjiunit = material.Znjiunit;
                    hlItem.Znjicode = material.Znjicode;
                }
                // A null HlType counts as MaterialType.材料; the enum is stored as an int.
                hlItem.A("SortType", (int)(EnumVarHelper.ToEnum<MaterialType>(material.HlType ?? MaterialType.材料.ToString())));
            }
            else if ("建筑安装工程B取费专业".Equals(SpecialtyName)
                  || "市政工程B取费专业".Equals(SpecialtyName)
                  || "安装工程B取费专业".Equals(SpecialtyName)
                  || "电力建筑工程（甲）".Equals(SpecialtyName)
                  || "公路工程专业".Equals(SpecialtyName)
                  || "铁路工程专业".Equals(SpecialtyName)
                  || "铁路轨道工程".Equals(SpecialtyName)
                  || "铁路电力工程".Equals(SpecialtyName)
                  || "铁路通信工程".Equals(SpecialtyName)
                  || "铁路信号工程".Equals(SpecialtyName)
                  || "铁路电气化工程".Equals(SpecialtyName)
                  || "安装工程（有暂估价的工程计价）".Equals(SpecialtyName)
                  || "水运工程概预算定额".Equals(debh)
                  || "交安预算定额".Equals(debh)
                  || "交建预算定额".Equals(debh)
                  || "送电预算定额".Equals(debh)
                  || "变电预算定额".Equals(debh)
                  || "城市轨道交通补充定额".Equals(debh)
                  || "铁路工程预算定额".Equals(debh)
                  || "铁路电气化工程预算定额".Equals(debh)
                  || "铁路电力工程预算定额".Equals(debh)
                  || "铁路轨道工程预算定额".Equals(debh)
                  || "铁路通信工程预算定额".Equals(debh)
                  || "铁路信号工程预算定额".Equals(debh)
                    )
            {
               
            }
            else
            {
                // Reached when neither list matches, for example SpecialtyName "" and debh "".
                hlItem.Price = material.RealPrice;
            }
                
        }

        /// <summary>
        /// Same groups as the IMaterialData overload, but IsZl and IsMarketPrice stay strings,
        /// Remark is never rewritten, and the Znji fields are first copied from the source.
        /// </summary>
        public static void Data2HlItem(HLItem material, HLItem hlItem, string SpecialtyName, string debh)
        {
            hlItem.MaterialCode = material.MaterialCode;
            hlItem.MaterialName = material.MaterialName;
            hlItem.MaterialUnit = material.MaterialUnit;
            hlItem.Remark = material.Remark;
            hlItem.Price = material.Price;
            hlItem.Hl = material.Hl;
            hlItem.Dollar = material.Dollar;
            hlItem.Zbcost = material.Zbcost;
            hlItem.Wscost = material.Wscost;
            hlItem.Utilitiescost = material.Utilitiescost;
            hlItem.Instruction = material.Instruction;
            hlItem.MaterialForm = material.MaterialForm;
            hlItem.MaterialLevel = material.MaterialLevel;
            hlItem.Characteristic = material.Characteristic;
            hlItem.IsZl = material.IsZl;
            hlItem.MarketPriceStatu = material.MarketPriceStatu;
            hlItem.IsMarketPrice = material.IsMarketPrice;
            hlItem.HlMarketPrice = material.HlMarketPrice;//2019-02-18
            hlItem.PullForm = material.PullForm;
            // Copied before the group check, so under IsCTZR a blank MaterialUnit or MaterialCode
            // falls back to the source's Znji values.
            hlItem.Znjiunit = material.Znjiunit;
            hlItem.Znjicode = material.Znjicode;
            // Unlike the other overload, SortType is set in every group, from the source's
            // SortType, with null read as MaterialType.材料.
            hlItem.A("SortType", (int)(EnumVarHelper.ToEnum<MaterialType>(material.SortType ?? MaterialType.材料.ToString())));

            // The source's lists are cast to ListString and passed through Delete with the same
            // blank and non-blank ZjSjfacType predicates.
            hlItem.D("IsAutoUnitPrice", ((ListString)material.D("IsAutoUnitPrice")).Delete(x => string.IsNullOrWhiteSpace(x.ZjSjfacType)));
            hlItem.D("IsManualUnitPrice", ((ListString)material.D("IsManualUnitPrice")).Delete(x => !string.IsNullOrWhiteSpace(x.ZjSjfacType)));
            if ("建筑安装工程A取费专业".Equals(SpecialtyName)
             || "市政工程A取费专业".Equals(SpecialtyName)
             || "安装工程A取费专业".Equals(SpecialtyName)
             || "电力建筑工程（乙）".Equals(SpecialtyName)
             || "风电工程专业".Equals(SpecialtyName)
             || "省内市政工程预算定额".Equals(debh)
             || "省内建筑与装饰工程预算定额".Equals(debh)
             || "省内安装工程预算定额".Equals(debh)
             || "省内电力建筑工程（乙）预算定额".Equals(debh)
             || "省内市政风电工程预算定额".Equals(debh)
                )
            {
                if(RaldaZa.Framework.GlobalConfig.IsCTZR)
                {
                    string tmpUnit = hlItem.Znjiunit;
                    string tmpCode = hlItem.Znjicode;

                    hlItem.Znjiunit = hlItem.MaterialUnit;
                    hlItem.Znjicode = hlItem.MaterialCode;

                    if (string.IsNullOrWhiteSpace(hlItem.Znjiunit))
                        hlItem.Znjiunit = tmpUnit;
                    if (string.IsNullOrWhiteSpace(hlItem.Znjicode))
                        hlItem.Znjicode = tmpCode;
                }
                else
                {
                    hlItem.Znjiunit = material.Znjiunit;
                    hlItem.Znjicode = material.Znjicode;
                }
                
            }
            else if ("建筑安装工程B取费专业".Equals(SpecialtyName)
                  || "市政工程B取费专业".Equals(SpecialtyName)
                  || "安装工程B取费专业".Equals(SpecialtyName)
                  || "电力建筑工程（甲）".Equals(SpecialtyName)
                  || "公路工程专业".Equals(SpecialtyName)
                  || "铁路工程专业".Equals(SpecialtyName)
                  || "铁路轨道工程".Equals(SpecialtyName)
                  || "铁路电力工程".Equals(SpecialtyName)
                  || "铁路通信工程".Equals(SpecialtyName)
                  || "铁路信号工程".Equals(SpecialtyName)
                  || "铁路电气化工程".Equals(SpecialtyName)
                  || "安装工程（有暂估价的工程计价）".Equals(SpecialtyName)
                  || "水运工程概预算定额".Equals(debh)
                  || "交安预算定额".Equals(debh)
                  || "交建预算定额".Equals(debh)
                  || "送电预算定额".Equals(debh)
                  || "变电预算定额".Equals(debh)
                  || "城市轨道交通补充定额".Equals(debh)
                  || "铁路工程预算定额".Equals(debh)
                  || "铁路电气化工程预算定额".Equals(debh)
                  || "铁路电力工程预算定额".Equals(debh)
                  || "铁路轨道工程预算定额".Equals(debh)
                  || "铁路通信工程预算定额".Equals(debh)
                  || "铁路信号工程预算定额".Equals(debh)
                    )
            {

            }
            else
            {
                hlItem.Price = material.Price;
            }

        }

        /// <summary>
        /// WorkAmount is stored as text, and the Remove calls drop Editor, Creator, DBBH, db_FK,
        /// Updator, Owner and DECalcDate from the item.
        /// </summary>
        public static void Data2DeItem2(RationData rationData, XmItem xmItem)
        {
            xmItem
            .A("DM", rationData.RationCode)
            .A("MC", rationData.Name)
            .A("DW", rationData.Unit)
            .A("GCL", rationData.WorkAmount.ToString())
            .A("GCLDemos", rationData.Dollar)
            .A("JE", rationData.Price)
            .A("zb_cost", rationData.JiZh01)
            .A("ws_cost", rationData.JiZh02)
            .A("Utilities_cost", rationData.JiZh03)
            .A("FormId", rationData.RationForm)
            .A("Level", rationData.RationLevel)
            .A("DeUnit", rationData.DeUnit)
            .A("ZndjCode", rationData.ZndjCode)
            .Remove("Editor")
            .Remove("Creator")
            .Remove("DBBH")
            .Remove("db_FK")
            .Remove("Updator")
            .Remove("Owner")
            .Remove("DECalcDate")
            ;
        }

        /// <summary>
        /// Maps a Data2DeItem row to listing keys: SBBH to DM, DEMC to MC, DEDW to DW, DEDJ to JE,
        /// gclDemos to GCLDemos, with GCL from gcl; the one-argument A calls read the source's
        /// values.
        /// </summary>
        public static void Data2DeItem2(XmItem rationData, XmItem xmItem,double gcl)
        {
            xmItem
            .A("DM", rationData.A("SBBH"))
            .A("MC", rationData.A("DEMC"))
            .A("DW", rationData.A("DEDW"))
            .A("GCL", gcl)
            .A("GCLDemos", rationData.A("gclDemos"))
            .A("JE", rationData.A("DEDJ"))
            .A("zb_cost", rationData.A("zb_cost"))
            .A("ws_cost", rationData.A("ws_cost"))
            .A("Utilities_cost", rationData.A("Utilities_cost"))
            .A("FormId", rationData.A("FormId"))
            .A("Level", rationData.A("Level"))
            .A("DeUnit", rationData.A("DeUnit"))
            ;
        }

        /// <summary>
        /// Leaves Remark as Data2HlItem set it and the source's HlsmMark untouched.
        /// </summary>
        public static void Data2HlItems2(IEnumerable<IMaterialData> materialDatas, HLList hlItems, string SpecialtyName, string debh)
        {
            foreach (var material in materialDatas)
            {
                var hlItem = new HLItem();
                Data2HlItem(material, hlItem, SpecialtyName, debh);
                hlItems.Add(hlItem);
            }
        }

        public static void Data2HlItems2(HLList materialDatas, HLList hlItems, string SpecialtyName, string debh)
        {
            // Only rows with IsZl exactly "1" or MaterialName exactly "进度款" are copied; a row with
            // IsZl "0" named "进度款调差" is skipped.
            foreach(var material in materialDatas.Items.Cast<HLItem>().Where(h=>"1".Equals(h.IsZl)||"进度款".Equals(h.MaterialName)))
            {
                var hlItem = new HLItem();
                Data2HlItem(material, hlItem, SpecialtyName, debh);
                hlItems.Add(hlItem);
            }
        }
    }
}
