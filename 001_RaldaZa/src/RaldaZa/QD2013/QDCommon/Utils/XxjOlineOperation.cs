/*
 * Asks the price server for the list of price books for a city, an optional county, a year and a
 * month, sending the logged-in user's token both in the request data and on the client.
 */
using System.Collections.Generic;
using System.Windows;
using RaldaZa.LightShop.Util;
using RaldaZa.CommonWinform.Common;
using QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 信息价在线操作类
    /// </summary>
    public class XxjOlineOperation
    {
        /// <summary>
        /// 获取在线的信息价名称列表
        /// </summary>
        /// <param name="city">城市名称</param>
        /// <param name="county">区县名称</param>
        /// <param name="year">年份</param>
        /// <param name="month">月份</param>
        /// <returns></returns>
        public static List<InfoPrice> GetXxjNamesList(string city, string county, string year, string month)
        {
            var infoPriceData = new InfoPrice() { city = city, year = year, month = month, period = "" };
            // The county is left unset when it is empty or "全部", so the request covers the whole
            // city.
            if (!string.IsNullOrEmpty(county) && county != "全部")
            {
                infoPriceData.county = county;
            }
            infoPriceData.token = BaseInfo.UserInfo.UserToken;
            return new Infopr() { Token = BaseInfo.UserInfo.UserToken, NeedUseProxy = RaldaZaClient.Model.ServicesTTS.GetConfigValue() }.GetInfoPriceListFromServer(infoPriceData);
        }
    }
}
