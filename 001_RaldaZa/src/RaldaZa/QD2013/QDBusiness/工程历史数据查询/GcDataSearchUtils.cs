/*
 * Converts between the project editing items (XmItem, HLItem, DePubHsLog) and the stored record
 * types (RationInfo, ClInfo, HsLogInfo), and supplies MD5 and path helpers for the search module.
 * Each conversion copies the cost fields itself and leaves the other fields to the matching
 * AssignPropsTo... method of the item. The collection conversions run in parallel and add under a
 * lock, so their output order can differ from the input order.
 */
using RaldaZa.QD2013.Model;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
	public static class GcDataUtils
	{/// <summary>
	 /// 把HLItem的定额费属性赋值给ClInfo
	 /// </summary>
	 /// <param name="hLItem"></param>
	 /// <param name="clInfo"></param>
		static void AssignPropsClInfo(HLItem hLItem, ClInfo clInfo)
		{
			clInfo.RYCost = hLItem.RYCost_QD;
			clInfo.RYCost_YunFei = hLItem.RYCost_YunFei;
			clInfo.CLCost = hLItem.CLCost_QD;
			clInfo.JXCost = hLItem.JXCost_QD;
			clInfo.ZCCost = hLItem.ZCCost_QD;
			clInfo.QTCost = hLItem.QTCost;
		}
		/// <summary>
		/// 把ClInfo信息赋值给HLitem
		/// </summary>
		/// <param name="clInfo"></param>
		/// <param name="hLItem"></param>
		static void AssignPropsHlItem(ClInfo clInfo, HLItem hLItem)
		{

			hLItem.RYCost_QD = clInfo.RYCost;
			hLItem.RYCost_YunFei = clInfo.RYCost_YunFei;
			hLItem.CLCost_QD = clInfo.CLCost;
			hLItem.JXCost_QD = clInfo.JXCost;
			hLItem.ZCCost_QD = clInfo.ZCCost;
			hLItem.QTCost = clInfo.QTCost;
		}
		/// <summary>
		/// Copies the item's scalar and cost fields to ration and appends a new record for each
		/// DaiYong, Cldy, HL and Hs entry, without clearing what ration already holds. TZInfo is
		/// stored as serialized text only when it is present.
		/// </summary>
		public static void AssignPropsRation(this XmItem xmItem, RationInfo ration)
        {
            ration.XmItemId = xmItem.Id;
            ration.Code = xmItem.Code;
            ration.Qty = xmItem.Qty;
            ration.YuSuanRation = xmItem.YuSuanRation;
            ration.YuSuanTotalRation = xmItem.YuSuanTotalRation;
            ration.XmItemName = xmItem.Name;
            ration.XmItemKind = xmItem.Kind;

            ration.RYCost_QD = xmItem.RYCostQD;
            ration.CLCost_QD = xmItem.CLCostQD;
            ration.JXCost_QD = xmItem.JXCostQD;
            ration.ZCCost_QD = xmItem.ZCCostQD;
            ration.RYCost_YunFei = xmItem.RYCostYunFei;
            ration.QTCost = xmItem.QTCost;
			ration.Unit = xmItem.Unit;
			ration.AssitInfo= xmItem.AssitInfo;

			if (xmItem.TZInfo != null)
            {
                ration.TZInfo = xmItem.TZInfo.SerializeToString();
            }

            foreach (var datyIem in xmItem.DaiYongItems)
            {
                var dai = new DaiYongInfo();
                datyIem.AssignPropsToDaiYongInfo(dai);

                ration.DaiYongInfos.Add(dai);
            }

            foreach (var cldyIem in xmItem.CldyItems)
            {
				var dai = new CldyInfo();
                cldyIem.AssignPropsToCldyInfo(dai);

                ration.CldyInfos.Add(dai);
            }

			foreach (var hLItem in xmItem.HLItems)
            {
                var cl = new ClInfo();

                AssignPropsClInfo(hLItem, cl);
                hLItem.AssignPropsToClInfo(cl);

                ration.ClInfos.Add(cl);
            }

			foreach (var hsLog in xmItem.ItemHsList)
			{
				var hslog = new HsLogInfo();
				hsLog.AssignPropsHsLog(hslog);
				ration.HsLogInfos.Add(hslog);
			}
		}
		/// <summary>
		/// Reverses AssignPropsRation: serialized TZInfo is read back when non-empty, and child
		/// records are appended as new items. XmItemId is not copied back, so the item keeps its
		/// own Id.
		/// </summary>
		public static void AssignPropsXmItem(this RationInfo ration, XmItem xmItem)
		{
			xmItem.Code = ration.Code;
			xmItem.Qty= ration.Qty;
			xmItem.YuSuanRation = ration.YuSuanRation;
			xmItem.YuSuanTotalRation= ration.YuSuanTotalRation;
			xmItem.Name= ration.XmItemName;
			xmItem.Kind =
			ration.XmItemKind;

			xmItem.RYCostQD= ration.RYCost_QD;
			xmItem.CLCostQD= ration.CLCost_QD;
			xmItem.JXCostQD= ration.JXCost_QD;
			xmItem.ZCCostQD= ration.ZCCost_QD;
			xmItem.RYCostYunFei= ration.RYCost_YunFei;
			xmItem.QTCost = ration.QTCost;
			xmItem.Unit = ration.Unit;
			xmItem.AssitInfo = ration.AssitInfo;

			if (!ration.TZInfo.IsNullOrEmpty())
			{
				xmItem.TZInfo = ration.TZInfo.DeserializeFromString<QdTzInfo>();
			}

			foreach (var datyIem in ration.DaiYongInfos)
			{
				var dai = new DaiYongItem();
				datyIem.AssignPropsToDaiYongItem(dai);

				xmItem.DaiYongItems.Add(dai);
			}

			foreach (var cldyIem in ration.CldyInfos)
			{
				var dai = new CldyItem();
				cldyIem.AssignPropsToCldyItem(dai);

				xmItem.CldyItems.Add(dai);
			}

			foreach (var hLItem in ration.ClInfos)
			{
				var cl = new HLItem();

				AssignPropsHlItem(hLItem, cl);
				hLItem.AssignPropsToHlItem(cl);

				xmItem.HLItems.Add(cl);
			}

			foreach (var hsLog in ration.HsLogInfos)
			{
				var hslog = new DePubHsLog();
				hsLog.AssignPropsDeHsLog(hslog);
				xmItem.ItemHsList.Add(hslog);
			}
		}
		/// <summary>
		/// 把dePubHsLog信息赋值给hsLogInfo
		/// </summary>
		/// <param name="dehslog"></param>
		/// <param name="hslog"></param>
		private static void AssignPropsHsLog(this DePubHsLog dehslog, HsLogInfo hslog)
		{
			// This method and AssignPropsDeHsLog copy the same eight fields, one in each
			// direction.
			hslog.QdCode = dehslog.QdCode;
			hslog.PubCode = dehslog.PubCode;
			hslog.LBQDCost = dehslog.LBQDCost;
			hslog.CLFLj = dehslog.CLFLj;
			hslog.XSFVRatio = dehslog.XSFVRatio;
			hslog.CalMod = dehslog.CalMod;
			hslog.VehPlace = dehslog.VehPlace;
			hslog.FarLimits = dehslog.FarLimits;
		}
		/// <summary>
		/// 把HsLogInfo信息赋值给dePubHsLog
		/// </summary>
		/// <param name="hslog"></param>
		/// <param name="dehslog"></param>
		private static void AssignPropsDeHsLog(this HsLogInfo hslog, DePubHsLog dehslog)
		{
			dehslog.PubCode = hslog.PubCode;
			dehslog.QdCode = hslog.QdCode;
			dehslog.LBQDCost = hslog.LBQDCost;
			dehslog.CLFLj = hslog.CLFLj;
			dehslog.XSFVRatio = hslog.XSFVRatio;
			dehslog.CalMod = hslog.CalMod;
			dehslog.VehPlace = hslog.VehPlace;
			dehslog.FarLimits = hslog.FarLimits;
		}
		public static XmItem ToXmItem(this RationInfo rationInfo,bool isGetHlItems=true,bool isGetHsLogs=true)
		{
			// Returns a new XmItem filled by AssignPropsXmItem, with every child list converted.
			XmItem xmItem = new XmItem();
			rationInfo.AssignPropsXmItem(xmItem);
			return xmItem;
		}

		public static HLItem ToHlItem(this ClInfo clInfo)
		{
			HLItem hlItem = new HLItem();
			AssignPropsHlItem(clInfo, hlItem);
			clInfo.AssignPropsToHlItem(hlItem);
			return hlItem;
		}
		public static HLList ToHlList(this IEnumerable<ClInfo> clInfos)
		{
			HLList hLList=new HLList();
			// Items are added under a lock as threads finish, so the list order is not the order
			// of clInfos.
			Parallel.ForEach(clInfos, gclinfo =>
			{
				HLItem hLItem = gclinfo.ToHlItem();
				lock (hLList)
				{
					hLList.Add(hLItem);
				}
			});
			return hLList;
		}
		public static void AssignToDehslogs(this DeHs dehs,IEnumerable<HsLogInfo> hsLogs)
		{
			// Appends to dehs.HsLogs without clearing it, in completion order, locking on the list
			// itself.
			Parallel.ForEach(hsLogs, assigneditem =>
			{
				var deitem = new DePubHsLog();
				assigneditem.AssignPropsDeHsLog(deitem);
				lock (dehs.HsLogs)
				{
					dehs.HsLogs.Add(deitem);
				}
			});
		}
		public static List<HsLogInfo> ToHsLogInfoList(this DeHs dehs)
		{
			var logInfo=new List<HsLogInfo>();
			Parallel.ForEach(dehs.HsLogs, dehslog =>
			{
				var hslog=new HsLogInfo();
				dehslog.AssignPropsHsLog(hslog);
				lock (logInfo)
				{
					logInfo.Add(hslog);
				}
			});
			return logInfo;
		}
		public static ClInfo ToClInfo(this HLItem hlItem)
		{
			var clinfo=new ClInfo();
			AssignPropsClInfo(hlItem, clinfo);
			hlItem.AssignPropsToClInfo(clinfo);
			return clinfo;
		}
		public static List<ClInfo> ToClInfoList(this IEnumerable<HLItem> hLItems)
		{
			// Without AsOrdered, PLINQ does not promise that the list keeps the source order.
			return hLItems.AsParallel().Select(xx => xx.ToClInfo()).ToList();
		}
	 }
	/// <summary>
	/// 数据检索模块工具
	/// </summary>
	public static class GcDataSearchUtils
	{
		/// <summary>
		/// 计算MD5编码
		/// </summary>
		/// <param name="fi">文件信息</param>
		/// <returns>MD5编码</returns>
		internal static string ComputeMD5(FileInfo fi)
		{
			// Hashes the whole file and writes each byte as two lowercase hex digits, giving 32
			// characters; byte 0x0A becomes 0a.
			using (var stream = fi.OpenRead())
			{// using()是为了stream.Close();
				byte[] bs = System.Security.Cryptography.MD5CryptoServiceProvider.Create().ComputeHash(stream);
				StringBuilder sb = new StringBuilder();
				foreach (byte b in bs)
				{
					sb.Append(b.ToString("x").PadLeft(2, '0'));
				}
				return sb.ToString();
			}
		}
		/// <summary>
		/// 获取值
		/// </summary>
		/// <param name="dataSearchItem">数据模块</param>
		/// <returns>工程文件路径</returns>
		internal static string GetGcFile(this GcDataSearchItem dataSearchItem)
		{
			// Throws ArgumentOutOfRangeException unless the Id ends in .gc.
			return GcDataSearchPath.Default.GetGcFilePath(dataSearchItem.Id);
		}
		/// <summary>
		/// 获取索引代码
		/// </summary>
		/// <param name="dataSearchItem">数据检索模块</param>
		/// <returns>索引代码</returns>
		internal static string CalcHaCode(this GcDataSearchItem dataSearchItem)
		{
			// Returns the index directory path that ToIndexDirectoryPath derives from the
			// project's .gc path.
			return dataSearchItem.GetGcFile().ToIndexDirectoryPath();
		}

		/// <summary>
		/// 检查是否存在索引
		/// </summary>
		/// <returns></returns>
		public static bool ExistMyDbIndex()
		{
			// True when the index directory derived from the path of Default.gcdb exists.
			return Directory.Exists(GcDataSearchPath.Default.GetMyIndexPath().ToIndexDirectoryPath());
		}
	}
}
