// Members of XmItemLocationInfo that nothing calls, moved here unchanged from XmItemLocationInfo.cs: they
// go through another bill-item model (XmItem.RabuttonContent/Code/FYJE/OrderNumber_New) and a correction
// request (CorrectRequest, Correct, GetCorrectLocateUrl) that exist nowhere. This file joins the build
// once they compile.
using System;
using QB.Model;

namespace QB.Core.DataModels
{
    public partial class XmItemLocationInfo
    {
        /// <summary>
        /// 获取修正后的URL
        /// </summary>
        /// <returns></returns>
        public string GetCorrectUrl()
        {
            // The correction request is filled from the tender item: its fee amount (FYJE) goes
            // into the number, remark and fee-value fields, and XSNumber is set to "1".
            var correct = CorrectRequest(new Correct
            {
                RabuttonContent = ZbXmItem.RabuttonContent,
                DiskCode = ZbXmItem.Code,
                // 费用
                ZB_Number = ZbXmItem.FYJE.ToString(),
                // 未修正的值
                ZB_Remark = ZbXmItem.FYJE.ToString(),
                // 从左往右
                ZB_TreeRank = ZbXmItem.OrderNumber_New.ToString(),
                ZB_Code = ZbXmItem.Code,
                PageDirPath = Path,
                // 费用，也是当前修正值
                FYValue = ZbXmItem.FYJE.ToString(),
                XSNumber = "1"
            });
            // The fee put into the URL comes from the request's result.
            string fee;
            // For these three work kinds the fee is the result's XSNumber; every other kind uses
            // its ZB_Number.
            if (ZbXmItem.RabuttonContent == "空调太阳能工程" ||
                ZbXmItem.RabuttonContent == "强电智能化工程" ||
                ZbXmItem.RabuttonContent == "弱电智能化工程")
                fee = correct.XSNumber; //这里有值
            else
                fee = correct.ZB_Number; //这里总价有值

            // Every URL starts with Position. MBV2ADV2 gets the locate URL with FeeZG and
            // GCDWID=1, the two fee-summary pages get FeeZXGS, and any other page gets the
            // correct-locate URL with no fee.
            switch (Page)
            {
                case "MBV2ADV2":
                    return $"{Position}{GetLocateUrl()}?FeeZG={fee}&GCDWID=1";
                case "MBTzmbV2/FYHZ_ZY/ZYGJSFYHZ.aspx":
                case "MBTzmbV2/FYHZ_ZY/FYHZ.aspx":
                    return $"{Position}{GetLocateUrl()}?FeeZXGS={fee}";
                default:
                    return $"{Position}{GetCorrectLocateUrl()}";
            }
        }

        /// <summary>
        /// 非竞争性磋商的取费评估用的特殊方法，已之前的主要函数规则定位
        /// </summary>
        /// <returns></returns>
        public string GetCorrectUrl_NonCompeteFeeEvaluation(decimal ZbFYFLValue, string RabuttonContent)
        {
            // The fee here is the caller's value, not one taken from a correction request.
            var fee = ZbFYFLValue.ToString();

            switch (Page)
            {
                case "MBV2ADV2":
                    return $"{Position}{GetLocateUrl()}?FeeZG={fee}&GCDWID=1";
                case "MBTzmbV2/FYHZ_ZY/ZYGJSFYHZ.aspx":

                    // On this page the work kind chooses the target. 建筑工程 keeps the locate URL,
                    // and the other four kinds go to fixed pages under Position. The fee parameter
                    // is named FeeZXGS, FeeZXGS4 or FeeZXGS6.
                    switch (RabuttonContent)
                    {
                        case "建筑工程":
                            return $"{Position}{GetLocateUrl()}?FeeZXGS={fee}";
                        case "装修工程":
                            return $"{Position}/MBZSV2/MBTzmbJG_H/MBDTFYHZ_ZY/FYHZ.aspx?FeeZXGS={fee}";
                        case "空调太阳能工程":
                            return $"{Position}/MBZSV2/MBTzmbJG_H/MBDTFYHZ_ZY/KTFYHZ.aspx?FeeZXGS={fee}";
                        case "强电智能化工程":
                            return $"{Position}/MBZSV2/MBTzmbJG_H/MBDTFYHZ_ZY/FYHZ.aspx?FeeZXGS4={fee}";
                        case "弱电智能化工程":
                            return $"{Position}/MBZSV2/MBTzmbJG_H/MBDTFYHZ_ZY/FYHZ.aspx?FeeZXGS6={fee}";
                    }

                    // A work kind not listed above gets the same URL as 建筑工程.
                    return $"{Position}{GetLocateUrl()}?FeeZXGS={fee}";
                // Unlike GetCorrectUrl, FYHZ.aspx has no case here, so that page also lands on the
                // correct-locate URL without a fee.
                default:
                    return $"{Position}{GetCorrectLocateUrl()}";
            }
        }
    }
}
