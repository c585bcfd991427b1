using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.QdViewShare.我的本地工程数据;
using RaldaZa.QD2013.WorkSpace.WorkSpaceAction;
using QdInfo = RaldaZa.QD2013.QDBusiness.工程历史数据查询.QdInfo;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 数据查询的入口
    /// </summary>
    public static class DataManager
    {
        public static GroupQuotaSearch GroupQuotaSearch { get; } = new GroupQuotaSearch();
    }

    /// <summary>
    /// 在本地历史工程（本地智能组价所用的历史文件夹）的清单中查找
    /// </summary>
    public class GroupQuotaSearch
    {
        /// <summary>
        /// The history bill items whose name, features and unit hold the given texts and whose code starts
        /// with the given code; empty conditions pass all. None when the history folder holds no project.
        /// </summary>
        public IList<QdInfo> invokeQuotaSearch(ListDataSearchParam param)
        {
            var result = new List<QdInfo>();
            var stock = CommonUtil.DwZyClSbManagerCache.StockCanUse;
            if (stock == null)
                return result;
            Func<string, string, bool> has = (text, part) => string.IsNullOrWhiteSpace(part) || (text ?? "").Contains(part.Trim());
            foreach (var x in stock.Items)
            {
                XmItem qd = x.Item2;
                if (!has(qd.MC, param.MC) || !has(qd.TZMS, param.TZ) || !has(qd.DW, param.DW))
                    continue;
                if (!string.IsNullOrWhiteSpace(param.BH) && !(qd.BH ?? "").StartsWith(param.BH.Trim()))
                    continue;
                result.Add(new QdInfo
                {
                    Id = x.Item1 + "#" + qd.BH,
                    BH = qd.BH,
                    MC = qd.MC,
                    DW = qd.DW,
                    TZ = qd.TZMS,
                    DJ = qd.DJ,
                    SL = qd.SL,
                    DataSrc = true,
                    ZjType = "子目",
                    XmInfo = new HistoryXmInfo(qd, x.Item1)
                });
            }
            return result;
        }
    }
}
