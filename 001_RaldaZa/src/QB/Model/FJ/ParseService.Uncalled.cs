/*
 * Each private method here reads one record of the exchange-file model and returns a new item of a
 * second model: priced rows (ClItem, JgclItem), investment and other-cost rows, fee totals, or a
 * title string. The ClItem overloads copy code, name, unit and prices into item.Price and the
 * quantity into Nums. The investment overloads copy TZGSJ into SourcePrice and Price and build a
 * slash-separated ShowPrice. Most methods only build and return a fresh object. The exceptions are
 * ParseTZMC, which edits the TZXM rows it is given in place, and ParseDwgcf, which writes into the
 * caller's dictionary.
 */
namespace QB.Model.FJ
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// The parsers of ParseService that nothing calls: labour, machines, equipment, fees, investment and other-cost
    /// rows, read into another generation of the model (ClItem.Price/Nums/Charge, Zljezc, Zgjzc,
    /// QtfzcItem, Fyxmzc, FYXM.FYXMFL, TZXM.CalMethod, SGDW.ZGJX), moved here unchanged.
    /// </summary>
    public partial class ParseService
    {
        /// <summary>
        /// 解析清单组价－人工
        /// </summary>
        /// <param name="rgxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(RGXX rgxx)
        {
            // Every ClItem overload starts a row with ParentId 0 and Charge 0. Only code, name,
            // unit, prices and quantity come from the record.
            var item = new ClItem();
            item.ParentId = 0;
            // item.Price is written without being created here, so ClItem must already hold a
            // Price object, or this line throws NullReferenceException.
            item.Price.Code = rgxx.BH;
            item.Price.Name = rgxx.MC;
            item.Price.Unit = rgxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(rgxx.SQDJ);
            item.Price.MarketPrice = Convert.ToDouble(rgxx.SHDJ);
            //res
            item.Nums = Convert.ToDecimal(rgxx.SL);
            item.Charge = 0;
            // IsZgj is copied only by the labour and equipment overloads; the machine and
            // YZGJGLJXX overloads leave it at the ClItem default.
            item.IsZgj = rgxx.IsZG;
            return item;
        }

        /// <summary>
        /// 解析清单组价－机械费
        /// </summary>
        /// <param name="jxxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(JXXX jxxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            // Same mapping as the labour overload, plus the GG field copied into Specification.
            item.Price.Code = jxxx.BH;
            item.Price.Name = jxxx.MC;
            item.Price.Specification = jxxx.GG;
            item.Price.Unit = jxxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(jxxx.SQDJ);
            item.Price.MarketPrice = Convert.ToDouble(jxxx.SHDJ);
            //res
            item.Nums = Convert.ToDecimal(jxxx.SL);
            item.Charge = 0;
            return item;
        }

        /// <summary>
        /// 解析清单组价－设备费
        /// </summary>
        /// <param name="sbxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(SBXX sbxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            item.Price.Code = sbxx.BH;
            item.Price.Name = sbxx.MC;
            item.Price.Specification = sbxx.GG;
            item.Price.Unit = sbxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(sbxx.SQDJ);
            if (!String.IsNullOrEmpty(sbxx.SHDJ))
                item.Price.MarketPrice = Convert.ToDouble(sbxx.SHDJ);
            //res
            item.Nums = Convert.ToDecimal(sbxx.SL);
            item.Charge = 0;
            item.IsZgj = sbxx.IsZG;
            return item;
        }

        /// <summary>
        /// 解析清单组价－一般工作项目机械费
        /// </summary>
        /// <param name="yzgjxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(YZGJGLJXX yzgjxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            // This overload sets only ConstructionFactorPrice; it reads no audited price, so
            // MarketPrice keeps its default.
            item.Price.Code = yzgjxx.BH;
            item.Price.Name = yzgjxx.MC;
            item.Price.Specification = yzgjxx.GG;
            item.Price.Unit = yzgjxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(yzgjxx.SQDJ);
            //res
            item.Nums = Convert.ToDecimal(yzgjxx.SL);
            item.Charge = 0;
            return item;
        }

        /// <summary>
        /// 解析清单组价－组织施工项目
        /// </summary>
        /// <param name="yzgjxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(YZGJZZXM yzgjxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            return item;
        }

        /// <summary>
        /// 解析单位工程费用
        /// </summary>
        /// <param name="dwgcf"></param>
        /// <returns></returns>
        private FyItemTable ParseDwGcf(FYXM dwgcf)
        {
            return null;
        }

        /// <summary>
        /// 解析其它项目费用
        /// </summary>
        /// <param name="tXMFHZ"></param>
        /// <returns></returns>
        private QtxmItem ParseQtxmf(QTXMFZC tXMFHZ)
        {
            var item = new QtxmItem();
            return item;
        }

        /// <summary>
        /// 解析单位工程费用（构）
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="fyxm"></param>
        private void ParseDwgcf(Dictionary<string, decimal> dict, FYXM fyxm)
        {
            // The indexer overwrites, so a second FYXM with the same FYXMFL.BH replaces the first
            // total instead of throwing as Add would. The value is the sum of every component's
            // nested FY, e.g. 100.00 and 25.50 give 125.50. A null FYXMZC array, or a null FYXMZC1
            // on any component, throws.
            dict[fyxm.FYXMFL.BH] = fyxm.FYXMZC.Sum(p => p.FYXMZC1.FY);
        }

        /// <summary>
        /// 生成那个犊子的费用汇总表标题
        /// </summary>
        /// <returns></returns>
        private string ParseTbrmcDZ22(RYJXXMX[] rYJXXMX)
        {
            StringBuilder stringbuilder = new StringBuilder("投标人ClName高级焊工");

            return stringbuilder.ToString();
        }

        /// <summary>
        /// 生成那个犊子的费用汇总表标题
        /// </summary>
        /// <returns></returns>
        private string ParseTbrmcDZ23(List<RJXXMX> rJXXMX)
        {
            StringBuilder stringbuilder = new StringBuilder("投标人");
            // FindAll keeps list order and drops rows whose ProjectCode is "1" or whose RYMC
            // contains "管理". Each kept name gets "、" appended, so names A and B yield
            // "投标人A、B、等ClName工程". A null RYMC on a row that passes the first test throws.
            var strlist = rJXXMX.FindAll(r => r.ProjectCode != "1" && r.RYMC.Contains("管理") == false).Select(r2 => r2.RYMC + "、").ToArray();
            foreach (var str in strlist)
            {
                stringbuilder.Append(str);
            }
            stringbuilder.Append("等ClName工程");
            return stringbuilder.ToString();
        }

        private string ParseTbrmcDZ23(SGDW sGDW)
        {
            StringBuilder stringbuilder = new StringBuilder("投标人");
            // A null ZGJX throws here. An empty array skips the block, giving just "投标人等ClName工程".
            if (sGDW.ZGJX.Length > 0)
            {
                stringbuilder.Append("ClName主要工种");
                for (int i = 0; i < sGDW.ZGJX.Length; i++)
                {
                    var zgjx = sGDW.ZGJX[i];
                    stringbuilder.Append(zgjx.GZMC + "、");
                    // The break runs after the append, so indices 0 to 5 are written: at most six
                    // names, e.g. eight entries still produce six.
                    if (i == 5)
                    {
                        break;
                    }
                }
            }
            stringbuilder.Append("等ClName工程");
            return stringbuilder.ToString();
        }

        /// <summary>
        /// 解析投资估算表名称
        /// </summary>
        /// <returns></returns>
        private bool ParseTZMC(List<TZXM> tZXM)
        {
            bool ischange = false;
            // Rows are changed in place; only CalMethod "1" or "2" is considered.
            foreach (var varitem in tZXM)
            {
                if (varitem.CalMethod == "1" || varitem.CalMethod == "2")
                {
                    // Expression is appended only when Price is non-zero, SourcePrice is positive
                    // and ShowPrice does not yet contain it. The Contains test makes a second pass
                    // a no-op for rows already extended. The method returns true if at least one
                    // row changed, and a null ShowPrice throws.
                    if (varitem.Price != 0 && varitem.SourcePrice > 0 && varitem.ShowPrice.Contains(varitem.Expression) == false)//扫描表达式内的替换成功
                    {
                        ischange = true;
                        varitem.ShowPrice += varitem.Expression;
                    }
                }
            }
            return ischange;
        }

        /// <summary>
        /// 解析费用
        /// </summary>
        /// <param name="fyxm"></param>
        /// <returns></returns>
        private FyItem ParseFyItem(FYXM fyxm)
        {
            var item = new FyItem();
            // The fixed Type string tags the fee as coming from the exchange file. Unlike
            // ParseDwgcf, the total goes through SumWithControl rather than Sum.
            item.Type = "FeeItemDataFromGCZJWJ";
            item.Fee = fyxm.FYXMZC.SumWithControl(p => p.FYXMZC1.FY);
            return item;
        }

        /// <summary>
        /// 解析费用项目
        /// </summary>
        /// <param name="fyxmzc"></param>
        /// <returns></returns>
        private Fyxmzc ParseFyxmzc(FYXMZC fyxmzc)
        {
            // A null record or a blank BH yields null rather than an item, so callers must skip
            // nulls. Entries that pass need a non-null FYXMZC1.
            if (fyxmzc == null || string.IsNullOrWhiteSpace(fyxmzc.BH)) return null;
            var Fyxmzc = new Fyxmzc();
            Fyxmzc.Code = fyxmzc.BH;
            // The mapping crosses over: JSJC is stored in FeeRate and JSSM in FeeCalBase.
            Fyxmzc.FeeRate = fyxmzc.FYXMZC1.JSJC;
            Fyxmzc.FeeCalBase = fyxmzc.FYXMZC1.JSSM;
            return Fyxmzc;

        }

        /// <summary>
        /// 解析投资估算文件
        /// </summary>
        /// <param name="zljezc"></param>
        /// <returns></returns>
        private Zljezc ParseZljeItem(ZLJEZC zljezc)
        {
            // The investment parsers share one pattern: SourcePrice and Price both take TZGSJ, and
            // the service and tax figures copy TZGSXSSR, XXSBZHJ and XXSBZSL. ServicePrice and
            // ServiceShowPrice receive the same value.
            var item = new Zljezc();
            item.Type = "TzItemZ";

            item.Code = zljezc.ZLJE.BH;
            item.Name = zljezc.ZLJE.MC;
            item.CalMethod = zljezc.ZLJE.JSJC;
            item.Expression = zljezc.ZLJE.JSSM;
            item.Remark = zljezc.ZLJE.BZ;
            item.IsRawClTableItem = true;
            item.SourcePrice = zljezc.TZGSJ;
            item.Price = zljezc.TZGSJ;
            item.ServicePrice = zljezc.TZGSXSSR;
            item.SellTax = zljezc.XXSBZHJ;
            item.ServiceShowPrice = zljezc.TZGSXSSR;
            item.SellTaxCollectRate = zljezc.XXSBZSL;
            // "N2" follows the current culture. With dot decimals and comma grouping, TZGSJ
            // 12345.6 becomes "12,345.60/0.00/0.00/0.00/0.00": the amount plus four fixed zero
            // slots.
            item.ShowPrice = zljezc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            // A zero amount shows as an empty string instead of "0.00/0.00/0.00/0.00/0.00".
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            // XH is converted only when present. A missing XH leaves ums at its default, and
            // non-numeric text throws FormatException.
            if (!String.IsNullOrEmpty(zljezc.XH))
                item.ums = Convert.ToInt32(zljezc.XH);
            return item;
        }

        /// <summary>
        /// 解析项目投资.
        /// </summary>
        /// <param name="zyzgjzc"></param>
        /// <returns></returns>
        private Zgjzc ParseZgjItem(ZYZGJZC zyzgjzc)
        {
            // Same pattern as ParseZljeItem, but it marks IsBuildingConstCost and copies neither
            // JSJC nor JSSM.
            var item = new Zgjzc();
            item.Type = "TzItemZ";
            item.Code = zyzgjzc.ZYZGJ.BH;
            item.Name = zyzgjzc.ZYZGJ.MC;
            item.Remark = zyzgjzc.ZYZGJ.BZ;
            item.IsBuildingConstCost = true;
            item.SourcePrice = zyzgjzc.TZGSJ;
            item.Price = zyzgjzc.TZGSJ;
            item.ServicePrice = zyzgjzc.TZGSXSSR;
            item.SellTax = zyzgjzc.XXSBZHJ;
            item.ServiceShowPrice = zyzgjzc.TZGSXSSR;
            item.SellTaxCollectRate = zyzgjzc.XXSBZSL;
            item.ShowPrice = zyzgjzc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            if (!String.IsNullOrEmpty(zyzgjzc.XH))
                item.ums = Convert.ToInt32(zyzgjzc.XH);
            return item;
        }

        /// <summary>
        /// 解析其它工程费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private Zcbfzc ParseZcbfItem(ZCBFLB zcbfzc)
        {
            // Unlike the ZLJE-based parsers, the fields sit directly on the record (XMBH, XMMC,
            // JSBDSM), and the row is marked IsPrepareFeeTotal.
            var item = new Zcbfzc();
            item.Type = "TzItemL";
            item.Code = zcbfzc.XMBH;
            item.Name = zcbfzc.XMMC;
            item.Remark = zcbfzc.BZ;
            item.Expression = zcbfzc.JSBDSM;
            item.IsPrepareFeeTotal = true;
            item.SourcePrice = zcbfzc.TZGSJ;
            item.Price = zcbfzc.TZGSJ;
            item.ServicePrice = zcbfzc.TZGSXSSR;
            item.SellTax = zcbfzc.XXSBZHJ;
            item.ServiceShowPrice = zcbfzc.TZGSXSSR;
            item.SellTaxCollectRate = zcbfzc.XXSBZSL;
            item.ShowPrice = zcbfzc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            if (!String.IsNullOrEmpty(zcbfzc.XH))
                item.ums = Convert.ToInt32(zcbfzc.XH);
            return item;
        }

        /// <summary>
        /// 解析其它工程费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private Zcbfzc ParseZcbfItem(ZCBFXX zcbfzc)
        {
            // Same mapping as the ZCBFLB overload, except that XH is not read here, so ums keeps
            // its default.
            var item = new Zcbfzc();
            item.Type = "TzItemL";
            item.Code = zcbfzc.XMBH;
            item.Name = zcbfzc.XMMC;
            item.Remark = zcbfzc.BZ;
            item.Expression = zcbfzc.JSBDSM;
            item.IsPrepareFeeTotal = true;
            item.SourcePrice = zcbfzc.TZGSJ;
            item.Price = zcbfzc.TZGSJ;
            item.ServicePrice = zcbfzc.TZGSXSSR;
            item.SellTax = zcbfzc.XXSBZHJ;
            item.ServiceShowPrice = zcbfzc.TZGSXSSR;
            item.SellTaxCollectRate = zcbfzc.XXSBZSL;
            item.ShowPrice = zcbfzc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
                item.Price = 0;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private QtfzcItem ParseQtfzcItem(ZLJEZC zljezc)
        {
            // The QtfzcItem overloads mark IsQtfTotal and put the name in Label instead of Name.
            var item = new QtfzcItem();
            item.Type = "TzItemT";
            item.Code = zljezc.ZLJE.BH;
            // XH is converted without the emptiness check used in ParseZljeItem: null gives 0, but
            // an empty string throws FormatException.
            item.TotalNumber = Convert.ToInt32(zljezc.XH);
            item.Label = zljezc.ZLJE.MC;
            item.Remark = zljezc.ZLJE.BZ;
            item.Expression = zljezc.ZLJE.JSSM;
            item.IsQtfTotal = true;
            item.SourcePrice = zljezc.TZGSJ;
            item.Price = zljezc.TZGSJ;
            item.ServicePrice = zljezc.TZGSXSSR;
            item.SellTax = zljezc.XXSBZHJ;
            item.ServiceShowPrice = zljezc.TZGSXSSR;
            item.SellTaxCollectRate = zljezc.XXSBZSL;
            item.ShowPrice = zljezc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private QtfzcItem ParseQtfzcItem(ZYZGJZC zyzgjzc)
        {
            var item = new QtfzcItem();
            item.Type = "TzItemT";
            item.Code = zyzgjzc.ZYZGJ.BH;
            item.TotalNumber = Convert.ToInt32(zyzgjzc.XH);
            item.Label = zyzgjzc.ZYZGJ.MC;
            item.Remark = zyzgjzc.ZYZGJ.BZ;
            item.Expression = zyzgjzc.ZYZGJ.JSSM;
            item.IsQtfTotal = true;
            item.SourcePrice = zyzgjzc.TZGSJ;
            item.Price = zyzgjzc.TZGSJ;
            item.ServicePrice = zyzgjzc.TZGSXSSR;
            item.SellTax = zyzgjzc.XXSBZHJ;
            item.ServiceShowPrice = zyzgjzc.TZGSXSSR;
            item.SellTaxCollectRate = zyzgjzc.XXSBZSL;
            item.ShowPrice = zyzgjzc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private QtfzcItem ParseQtfzcItem(ZCBFLB zcbflb)
        {
            var item = new QtfzcItem();
            item.Type = "TzItemT";
            item.Code = zcbflb.XMBH;
            // The inner call already yields an int, so the outer Convert.ToInt32 returns it
            // unchanged; the same null and empty rules hold.
            item.TotalNumber = Convert.ToInt32(Convert.ToInt32(zcbflb.XH));
            item.Label = zcbflb.XMMC;
            item.Remark = zcbflb.BZ;
            item.Expression = zcbflb.JSBDSM;
            item.IsQtfTotal = true;
            item.SourcePrice = zcbflb.TZGSJ;
            item.Price = zcbflb.TZGSJ;
            item.ServicePrice = zcbflb.TZGSXSSR;
            item.SellTax = zcbflb.XXSBZHJ;
            item.ServiceShowPrice = zcbflb.TZGSXSSR;
            item.SellTaxCollectRate = zcbflb.XXSBZSL;
            item.ShowPrice = zcbflb.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private QtfzcItem ParseQtfzcItem(ZCBFXX zcbflb)
        {
            var item = new QtfzcItem();
            item.Type = "TzItemT";
            item.Code = zcbflb.XMBH;
            item.TotalNumber = Convert.ToInt32(zcbflb.XH);
            item.Label = zcbflb.XMMC;
            item.Remark = zcbflb.BZ;
            item.Expression = zcbflb.JSBDSM;
            item.IsQtfTotal = true;
            item.SourcePrice = zcbflb.TZGSJ;
            item.Price = zcbflb.TZGSJ;
            item.ServicePrice = zcbflb.TZGSXSSR;
            item.SellTax = zcbflb.XXSBZHJ;
            item.ServiceShowPrice = zcbflb.TZGSXSSR;
            item.SellTaxCollectRate = zcbflb.XXSBZSL;
            item.ShowPrice = zcbflb.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private Qtfzc ParseQtfItem(QTXMFZC qtfzc)
        {
            var item = new Qtfzc();
            item.Name = qtfzc.QTMC;
            // Only the name and the order number are taken; XH follows the same conversion rules
            // as TotalNumber above.
            item.ItemOrderNumber = Convert.ToInt32(qtfzc.XH);
            return item;
        }

        /// <summary>
        /// 解析甲供材料
        /// </summary>
        /// <param name="dezm"></param>
        /// <param name="ParentId"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private JgclItem ParseJgclItem(JGCLXX jgcl)
        {
            // Content and Price must already exist on a new JgclItem. GGXH is stored as
            // Content.Code. DJ is read twice: as a decimal UnitPrice and as a double MarketPrice.
            var item = new JgclItem();
            item.Type = "jgcl";
            item.Content.Name = jgcl.MC;
            item.Content.Code = jgcl.GGXH;
            item.Content.Unit = jgcl.DW;
            item.Content.UnitPrice = Convert.ToDecimal(jgcl.DJ);
            item.Content.TranFee = Convert.ToDecimal(jgcl.ZXF);
            item.Content.VAT = Convert.ToDecimal(jgcl.ZZSL);
            item.Content.Remark = jgcl.BZ;
            item.Content.JWBH = jgcl.JGBH;
            item.Price.MarketPrice = Convert.ToDouble(jgcl.DJ);
            return item;

        }

        /// <summary>
        /// 判断是否为单位工程下的子项目
        /// </summary>
        /// <param name="qTXM">QTXM</param>
        /// <param name="type">type</param>
        /// <returns></returns>
        private bool GetChildItems(QTXM qTXM, String type)
        {
            // The typed range variable makes this a Cast<QtxmItem>(), so an element of another
            // type throws InvalidCastException. The query is lazy and compares Type with ordinal
            // string equality.
            IEnumerable<QtxmItem> sonQtxmItems = from QtxmItem i in qTXM.QtxmItems
                                                 where i.Type == type
                                                 select i;
            // FirstOrDefault stops at the first match, so the result is true as soon as one item
            // of the given type exists, the same as Any.
            if (sonQtxmItems.FirstOrDefault() == null)
                return false;
            else
                return true;
        }
    }
}
