/*
 * Counts how often list codes, and each of their 2-, 4-, 6-, 8- and 10-character prefixes, occur
 * in project items, then merges, trims and compares those counts. Codes come from item sequences,
 * from every list in a project catalog, or from files read in parallel. Each of these paths ends
 * in AddToTotalInfo over strings, which increments the WithCodeDict of a QdCoverTotal that is
 * passed in or created by a GetTotalInfo overload. The GetTotal overloads collapse several totals
 * into one by cutting keys to a fixed prefix length, while GetTotalEx and TotalUseCount combine
 * per-total CustomBitArray values and count their true bits. The selection methods rank totals by
 * how many codes they hold. They either take a capped top slice per part, or search every
 * combination of up to maxZh totals for the one whose combined bit array has the most true bits
 * and report that as a cover ratio.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace RaldaZa.QD2013.QDBusiness.清单覆盖率统计
{
	/// <summary>
	/// 清单覆盖率统计单据帮助类
	/// </summary>
    public class QdCoverTotalHelper
    {
        #region 增加统计信息
        /// <summary>
        /// 添加到统计信息
        /// </summary>
        /// <param name="total"></param>
        /// <param name="qdBMS"></param>
        public void AddToTotalInfo(IEnumerable<string> qdBMS,QdCoverTotal total)
        {
            foreach(var item in qdBMS)
            {
                // Only codes accepted by QdbmHelper.IsQdbmFine are counted; all others are skipped
                // without notice.
                if(QdbmHelper.IsQdbmFine(item))
                {
                    var mbm = item;
					// Each accepted code raises one count per prefix level, so a prefix key counts
					// every accepted code beneath it: for "010101001001" the keys "01", "0101",
					// "010101", "01010100", "0101010010" and the full code each gain 1. The
					// 2-character prefix is taken with no length check, so accepted codes need at
					// least two characters.
					total.WithCodeDict[mbm.Substring(0, 2)]++;
					// Odd lengths stop at the last even prefix that fits: a 5-character code adds
					// only its 2- and 4-character prefixes, and an 11-character code never adds
					// its full code.
					if (mbm.Length >= 4)
					{
						total.WithCodeDict[mbm.Substring(0, 4)]++;
					}
					if (mbm.Length >= 6)
					{
						total.WithCodeDict[mbm.Substring(0, 6)]++;
					}
					if (mbm.Length >= 8)
					{
						total.WithCodeDict[mbm.Substring(0, 8)]++;
					}
					if (mbm.Length >= 10)
					{
						total.WithCodeDict[mbm.Substring(0, 10)]++;
					}
					if (mbm.Length >= 12)
					{
						// Codes of 12 or more characters are counted under the whole string, so a
						// longer code gets its own key rather than a 12-character prefix.
						total.WithCodeDict[mbm]++;
					}
                }
            }
        }
		/// <summary>
		/// 添加到统计信息
		/// </summary>
		/// <param name="xmItems"></param>
		/// <param name="total"></param>
		public void AddToTotalInfo(IEnumerable<XmItem> xmItems, QdCoverTotal total)
		{
			// Projects each item to its Mbm code and reuses the string overload, so the same
			// filtering and prefix counting apply.
			AddToTotalInfo(xmItems.Select(p => p.Mbm), total);
		}
		#endregion



		/// <summary>
		/// 获取总量
		/// </summary>
		/// <param name="xmItems"></param>
		/// <returns></returns>
		public QdCoverTotal GetTotalInfo(IEnumerable<XmItem> xmItems)
        {
            // A fresh total per call keeps results from separate calls apart; call AddToTotalInfo
            // directly to accumulate into an existing total.
            var total = new QdCoverTotal();
            AddToTotalInfo(xmItems, total);
            return total;
        }

		#region 工程专用

		/// <summary>
		/// 根据工程目录统计工程
		/// </summary>
		/// <param name="catalog"></param>
		/// <returns></returns>
		public QdCoverTotal GetTotalInfo(GcCatalog catalog)
		{
			var total = new QdCoverTotal();
			AddToTotalInfo(catalog, total);
			return total;
		}

		/// <summary>
		/// 增加统计信息
		/// </summary>
		/// <param name="catalog"></param>
		/// <param name="total"></param>
		public void AddToTotalInfo(GcCatalog catalog, QdCoverTotal total)
		{
			// ForAllXmLists hands over the catalog's lists, and every list's Children feed the
			// same total, so counts from all lists in the project add up.
			catalog.ForAllXmLists(xmlist => AddToTotalInfo(xmlist.Children, total));
		}
		#endregion
		/// <summary>
		/// Temp folder path, set on the first call of GetQdBhsCacheByFile and shared by all
		/// instances because it is static.
		/// </summary>
		static string _cacheDir;
		
        /// <summary>
        /// 使用缓存方式获取
        /// </summary>
        /// <param name="docfiles"></param>
        /// <returns></returns>
        public QdCoverTotal GetTotalInfo(IEnumerable<string> docfiles)
        {
            var total = new QdCoverTotal();
            // Files are read concurrently, but the shared WithCodeDict is only written inside
            // lock(total), so merging is serialized.
            Parallel.ForEach(docfiles,  file =>
            {
                // Read outside the lock so that file parsing runs in parallel; a null result marks
                // a file that failed to read, and that file is skipped.
                var mbms = GetQdBhsCacheByFile(file);
                lock(total)
                {
                    if (mbms != null)
                    {
                        // The sequence from GetQdBhsCacheByFile is a deferred LINQ Select, so the
                        // Mbm values are pulled while the lock is held.
                        AddToTotalInfo(mbms, total);
                    }
                }
            });
            return total;
        }

        #region 梗 —— 单文件版
        /// <summary>
        /// 获取编号信息（有缓存支持）
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private static IEnumerable<string> GetQdBhsCacheByFile(string file)
        {
            //缓存文件在temp文件下
            if (_cacheDir == null)
            {
                // The folder is resolved and created only while _cacheDir is still null.
                _cacheDir = ProductTempDir.WithSProductTempDir("QdCoverTotalCache");
                if (Directory.Exists(_cacheDir) == false)
                {
                    Directory.CreateDirectory(_cacheDir);
                }
            }
            XmList xmlist = null;
            try
            {
                xmlist = XmlFileHelperEx.CreateXmlFileHelper().ReadXaXmlist(file);
            }
            catch(Exception ex)
            {
                // A parsing failure is handed to ExceptionHelper.CatchMethod and turned into a
                // null result, which the caller skips instead of aborting the whole batch.
                ExceptionHelper.CatchMethod(ex);
                return null;
            }
            return xmlist.Children.Select(p => p.Mbm);
        }
        #endregion

        #region 总量小计
        /// <summary>
        /// 获取总量小计
        /// </summary>
        /// <param name="total1"></param>
        /// <param name="total2"></param>
        /// <param name="total3"></param>
        /// <param name="total4"></param>
        /// <param name="total5"></param>
        /// <returns></returns>
        public QdCoverTotal GetTotal(
            QdCoverTotal total1,
            QdCoverTotal total2,
            QdCoverTotal total3,
            QdCoverTotal total4,
            QdCoverTotal total5,
	        bool addLv2More =true
            )
        {
            // Each input is folded at its own level: keys of total1 are cut to 2 characters,
            // total2 to 4, total3 to 6, total4 to 8 and total5 to 10, and counts sharing a prefix
            // are summed. Every key of a given input must be at least as long as its cut, or
            // Substring throws; null inputs are skipped.
            var total = new QdCoverTotal();
            if(total1!=null)
            {
                foreach (var item in total1.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0,2)]+=item.Value;
                }
            }
            if (total2 != null)
            {
                foreach (var item in total2.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 4)] += item.Value;
                }
            }
            if (total3 != null)
            {
                foreach (var item in total3.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 6)] += item.Value;
                }
            }
            if (total4 != null)
            {
                foreach (var item in total4.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 8)] += item.Value;
                }
            }
            if (total5 != null)
            {
                foreach (var item in total5.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 10)] += item.Value;
                }
            }
			// With addLv2More the four 4-character keys are overwritten, not added to, with
			// total1's values, or 0 when total1 is null. Example: total1 holds "0101"=3 and total2
			// contributes "0101"=5, so the result holds 3.
			if(addLv2More)
			{
                total.WithCodeDict["0101"] = total1?.WithCodeDict["0101"] ?? 0;
                total.WithCodeDict["0104"] = total1?.WithCodeDict["0104"] ?? 0;
                total.WithCodeDict["0105"] = total1?.WithCodeDict["0105"] ?? 0;
                total.WithCodeDict["0106"] = total1?.WithCodeDict["0106"] ?? 0;
            }


            return total;
        }
        /// <summary>
        /// 获取总量小计
        /// </summary>
        /// <param name="total1"></param>
        /// <param name="total2"></param>
        /// <param name="total3"></param>
        /// <param name="total4"></param>
        /// <returns></returns>
        public QdCoverTotal GetTotal(
            QdCoverTotal total1,
            QdCoverTotal total2,
            QdCoverTotal total3,
            QdCoverTotal total4,
	        bool addLv2More =true
            )
        {
            // Same folding as the five-argument overload, stopping at the 8-character level of
            // total4.
            var total = new QdCoverTotal();
            if (total1 != null)
            {
                foreach (var item in total1.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 2)] += item.Value;
                }
            }
            if (total2 != null)
            {
                foreach (var item in total2.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 4)] += item.Value;
                }
            }
            if (total3 != null)
            {
                foreach (var item in total3.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 6)] += item.Value;
                }
            }
            if (total4 != null)
            {
                foreach (var item in total4.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 8)] += item.Value;
                }
            }
			// Same overwrite of the four 4-character keys from total1 as in the other overloads.
			if (addLv2More)
			{
                total.WithCodeDict["0101"] = total1?.WithCodeDict["0101"] ?? 0;
                total.WithCodeDict["0104"] = total1?.WithCodeDict["0104"] ?? 0;
                total.WithCodeDict["0105"] = total1?.WithCodeDict["0105"] ?? 0;
                total.WithCodeDict["0106"] = total1?.WithCodeDict["0106"] ?? 0;
            }

            return total;
        }
        /// <summary>
        /// 获取总量小计
        /// </summary>
        /// <param name="total1"></param>
        /// <param name="total2"></param>
        /// <param name="total3"></param>
        /// <returns></returns>
        public QdCoverTotal GetTotal(
            QdCoverTotal total1,
            QdCoverTotal total2,
            QdCoverTotal total3,
	        bool addLv2More =true
            )
        {
            // Same folding, stopping at the 6-character level of total3.
            var total = new QdCoverTotal();
            if (total1 != null)
            {
                foreach (var item in total1.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 2)] += item.Value;
                }
            }
            if (total2 != null)
            {
                foreach (var item in total2.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 4)] += item.Value;
                }
            }
            if (total3 != null)
            {
                foreach (var item in total3.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 6)] += item.Value;
                }
            }
			if (addLv2More)
			{
                total.WithCodeDict["0101"] = total1?.WithCodeDict["0101"] ?? 0;
                total.WithCodeDict["0104"] = total1?.WithCodeDict["0104"] ?? 0;
                total.WithCodeDict["0105"] = total1?.WithCodeDict["0105"] ?? 0;
                total.WithCodeDict["0106"] = total1?.WithCodeDict["0106"] ?? 0;
            }

            return total;
        }
		
        /// <summary>
        /// 获取总量小计
        /// </summary>
        /// <param name="total1"></param>
        /// <param name="total2"></param>
        /// <returns></returns>
        public QdCoverTotal GetTotal(
            QdCoverTotal total1,
            QdCoverTotal total2,
	        bool addLv2More =true
            )
        {
            // Folds only the 2-character level of total1 and the 4-character level of total2.
            var total = new QdCoverTotal();
            if (total1 != null)
            {
                foreach (var item in total1.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 2)] += item.Value;
                }
            }
            if (total2 != null)
            {
                foreach (var item in total2.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 4)] += item.Value;
                }
            }
			if (addLv2More)
			{
                total.WithCodeDict["0101"] = total1?.WithCodeDict["0101"] ?? 0;
                total.WithCodeDict["0104"] = total1?.WithCodeDict["0104"] ?? 0;
                total.WithCodeDict["0105"] = total1?.WithCodeDict["0105"] ?? 0;
                total.WithCodeDict["0106"] = total1?.WithCodeDict["0106"] ?? 0;
            }

            return total;
        }
        /// <summary>
        /// 获取总量小计
        /// </summary>
        /// <param name="totalInfos">统计信息</param>
        /// <returns></returns>
        public QdCoverTotal GetTotal(IEnumerable<QdCoverTotal> totalInfos,
		        bool addLv2More =true)
        {
            // Every input, whatever its level, is cut to 2-character keys and summed, so the loop
            // yields only top-level counts; null entries are skipped.
            var total = new QdCoverTotal();
            foreach(var totalInfo in totalInfos)
            {
                if (totalInfo == null) continue;
                foreach (var item in totalInfo.WithCodeDict)
                {
                    total.WithCodeDict[item.Key.Substring(0, 2)] += item.Value;
                }
            }
			if (addLv2More)
			{
				// Here the extra step reads the four keys back from the merged result itself, not
				// from an input, so their values depend only on what total already returns for
				// those keys.
				QdCoverTotal total1 = total;
                total.WithCodeDict["0101"] = total1?.WithCodeDict["0101"] ?? 0;
                total.WithCodeDict["0104"] = total1?.WithCodeDict["0104"] ?? 0;
                total.WithCodeDict["0105"] = total1?.WithCodeDict["0105"] ?? 0;
                total.WithCodeDict["0106"] = total1?.WithCodeDict["0106"] ?? 0;
            }

            return total;
        }
		/// <summary>
		/// 获取总量小计
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <returns></returns>
		public CustomBitArray GetTotalEx(params CustomBitArray[] totalInfos)
		{
			// Starts from a CustomBitArray built with false and folds each input through
			// Union2WithFirstReuse, keeping the returned array as the new accumulator; with no
			// inputs that starting array is returned.
			var total = new CustomBitArray(false);
			foreach (var totalInfo in totalInfos)
			{
				total = total.Union2WithFirstReuse(totalInfo);
			}

			return total;
		}
		/// <summary>
		/// 获取总量小计
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <returns></returns>
		public CustomBitArray GetTotalEx(IEnumerable<CustomBitArray> totalInfos)
		{
			// Same fold as the params overload for a sequence, which is enumerated once.
			var total = new CustomBitArray(false);
			foreach (var totalInfo in totalInfos)
			{
				total = total.Union2WithFirstReuse(totalInfo);
			}

			return total;
		}
		#endregion
		/// <summary>
		/// 根据总量计算所有 总的数目
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		public int TotalUseCount(IEnumerable<QdCoverTotal> totalInfos, string code = null)
		{
			// Each total is turned into a bit array for code, the arrays are combined by
			// GetTotalEx, and the true bits of the result are counted; null entries are not
			// filtered here and would throw.
			var total = GetTotalEx(totalInfos.Select(p => p.GetCustomBitArray(code)));
			return total.TrueCount();
		}
		/// <summary>
		/// 根据总量统计的结果，找出用得最多的几个分项
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <param name="leve">编码长度</param>
		/// <param name="partOfCount"></param>
		/// <returns></returns>
		public IEnumerable<QdCoverTotal> GetBestTotalInfos(
			IEnumerable<QdCoverTotal> totalInfos,
			int leve,
			int partOfCount)
		{
			// Nulls are removed and totals are ranked by how many keys have exactly leve
			// characters; OrderByDescending is stable, so ties keep input order.
			var list = totalInfos.Where(p => p != null)
				.OrderByDescending(p => p.WithCodeDict.Count(q => q.Key.Length == leve))
				.ToList();

			var onetenth = list.Count / 10;
			var partOf = list.Count / partOfCount + 1;
			// Takes the larger of a tenth of the list and list.Count / partOfCount + 1, capped at
			// 7. Example: 50 totals with partOfCount 20 give max(5, 3) = 5; 100 totals with
			// partOfCount 4 give max(10, 26), capped to 7. partOfCount must not be zero.
			int count = Math.Min((onetenth > partOf) ? onetenth : partOf, 7);

			var zhls = new List<QdCoverTotal>();
			foreach (var item in list.Take(count))
			{
				zhls.Add(item);
			}

			return zhls;
		}
		/// <summary>
		/// 根据总量统计的结果，按分部找出用得最多的几个分项，给出这些数目能占据的最大比例
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <param name="cover"></param>
		/// <param name="leve"></param>
		/// <returns></returns>
		public Dictionary<QdPartTotal, QdCoverTotal> GetBestTotalInfos(
			IEnumerable<QdCoverTotal> totalInfos,
			ref double cover,
			int leve)
		{
			double allMCover = 0;
			var newMap = new Dictionary<QdPartTotal, QdCoverTotal>();
			var vlist = Enum.GetValues(typeof(QdPart)).Cast<QdPart>().ToList();

			foreach (var part in vlist)
			{
				// A total belongs to a part when any of its keys maps to that part through
				// QdbmToPart, so one total can appear under several parts.
				var partInfos = totalInfos
					.Where(p => p != null && p.WithCodeDict.Any(q => q.Key.QdbmToPart() == part))
					.ToList();
				if (partInfos.Any() == false)
				{
					continue;
				}

				// Passing partInfos.Count as partOfCount makes the second term n / n + 1 = 2, so
				// the slice is max(n / 10, 2) capped at 7; 35 totals give 3.
				var bestInfos = GetBestTotalInfos(partInfos, leve, partInfos.Count);
				var subTotal = GetTotal(bestInfos);
				// The best slice and the whole part are both collapsed to 2-character keys by the
				// IEnumerable GetTotal overload before CalcCover, and subTotal.Cover is read right
				// after it.
				QdPartTotalHelper.CalcCover(subTotal, GetTotal(partInfos));
				newMap.Add(new QdPartTotal() { Part = part }, subTotal);
				allMCover += subTotal.Cover;
			}
			// Skipped parts add nothing to allMCover but still count in the divisor: with four
			// parts, two scoring 0.8 and 0.6, cover is 1.4 / 4 = 0.35.
			cover = allMCover / vlist.Count;
			return newMap;

		}
		/// <summary>
		/// 去掉以指定编码开头的统计项
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		public IEnumerable<QdCoverTotal> TrimTotalInfos(
			IEnumerable<QdCoverTotal> totalInfos, string code)
		{
			// Builds new totals and leaves the inputs unchanged; Add cannot meet a duplicate
			// because the source keys are already unique.
			var newtotalInfos = new List<QdCoverTotal>();
			foreach (var item in totalInfos)
			{
				var newtotalinfo = new QdCoverTotal();
				foreach (var tp in item.WithCodeDict)
				{
					if (tp.Key.StartsWith(code)) continue;
					newtotalinfo.WithCodeDict.Add(tp.Key, tp.Value);
				}
				// IntCodeCorrelative is assigned from the source without the code filter applied
				// to it.
				newtotalinfo.IntCodeCorrelative = item.IntCodeCorrelative;
				newtotalInfos.Add(newtotalinfo);
			}

			return newtotalInfos;
		}
		/// <summary>
		/// 根据总量统计的结果，按分部找出用得最多的几个分项
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <param name="leve">编码长度</param>
		/// <param name="partOfCount"></param>
		/// <returns></returns>
		public IEnumerable<QdCoverTotal> GetTopOfPartTotalInfos(
			IEnumerable<QdCoverTotal> totalInfos,
			int leve,
			int partOfCount)
		{
			var codels = new List<QdCoverTotal>();
			foreach (var part in Enum.GetValues(typeof(QdPart)).Cast<QdPart>())
			{
				// Unlike GetBestTotalInfos, both the filter and the ranking count only keys that
				// have exactly leve characters and fall in the current part.
				var list = totalInfos
					.Where(p => p != null && p.WithCodeDict.Any(q => q.Key.Length == leve && q.Key.QdbmToPart() == part))
					.OrderByDescending(p => p.WithCodeDict.Count(q => q.Key.Length == leve && q.Key.QdbmToPart() == part))
					.ToList();

				var onetenth = list.Count / 10;
				var partOf = list.Count / partOfCount + 1;
				int count = Math.Min((onetenth > partOf) ? onetenth : partOf, 7);

				foreach (var item in list.Take(count))
				{
					// A total that ranks high in several parts is kept once, at the position where
					// the first part picked it; List.Contains decides sameness by Equals.
					if (codels.Contains(item) == false)
					{
						codels.Add(item);
					}
				}
			}

			return codels;
		}
		/// <summary>
		/// 找出包含指定编码的统计信息，并给出其对应编码的位数组
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <param name="code"></param>
		/// <param name="bitarrs"></param>
		/// <returns></returns>
		public IEnumerable<QdCoverTotal> GetContainTotalInfos(
			IEnumerable<QdCoverTotal> totalInfos,
			string code,
			ref IEnumerable<CustomBitArray> bitarrs)
		{
			var containTotarls = new List<QdCoverTotal>();
			foreach (var item in totalInfos)
			{
				bool f = false;
				// A total is kept as soon as one key starts with code; the inner loop stops at
				// that first match.
				foreach (var tp in item.WithCodeDict)
				{
					if (tp.Key.StartsWith(code))
					{
						f = true;
						break;
					}
				}
				if (f) containTotarls.Add(item);
			}
			// bitarrs gets one array per kept total, in the same order, materialized with ToList
			// so the arrays are not rebuilt on each enumeration.
			bitarrs = containTotarls.Select(p => p.GetCustomBitArray(code)).ToList();

			return containTotarls;
		}
		/// <summary>
		/// Returns at most length leading characters: "0101" with length 6 gives "0101", and with
		/// length 2 gives "01"; a negative length makes Substring throw.
		/// </summary>
		public static string GetFirstString(string stringToSub, int length)
		{
			return stringToSub.Substring(0, stringToSub.Length >= length ? length : stringToSub.Length);
		}
		/// <summary>
		/// 风险 —— 不完善，有时前n项的编码不同，但后续存在同名编码的项目，其计算结果结果会偏小
		/// </summary>
		/// <param name="totalInfos"></param>
		/// <param name="cover"></param>
		/// <param name="maxZh"></param>
		/// <returns></returns>
		public IEnumerable<QdCoverTotal> GetBestTotalInfosEx(IEnumerable<QdCoverTotal> totalInfos,
			ref double cover,
			int maxZh = 5)
		{
			// Searches each part in parallel over all combinations of exactly count totals from
			// that part for the combination whose combined bit array has the most true bits. The
			// winners of all parts are then collected and their coverage is measured against all
			// totals. printIt serializes console output across the parallel parts.
			var prlockObj = new object();
			var vlist = Enum.GetValues(typeof(QdPart)).Cast<QdPart>().ToList();
			Action<string, int> printIt = (msg, row) =>
			{
				lock (prlockObj)
				{
					Console.WriteLine($"{row}: {msg}");
				}
			};
			// Used as a set: the keys collect each part's winning totals, and a total chosen by
			// several parts is stored once.
			var haset = new ConcurrentDictionary<QdCoverTotal, bool>();

			Parallel.For(0, vlist.Count, idxOfPart1 =>
			{
				var part = vlist[idxOfPart1];
				var list = totalInfos
					.Where(p => p != null && p.WithCodeDict.Any(q => q.Key.QdbmToPart() == part))
					.OrderByDescending(p => p.WithCodeDict.Count(q => q.Key.QdbmToPart() == part))
					.ToList();
				// The cap of 5 matches the five nested loops below, which can form combinations of
				// at most five indexes.
				int count = Math.Min(Math.Min(list.Count, maxZh), 5);
				if (count <= 0)
				{
					return;
				}
				// Bit arrays are built with a null code, so a combination is scored on all codes
				// of its totals, not only on those of the current part.
				var list2 = list.Select(p => p.GetCustomBitArray(null)).ToList();
				long maxCount = -1;
				int[] bestIdxs = null;
				long iCompleted = 0;

				Action<int[]> checkZh = idxs =>
				{
					// The bit arrays are combined outside the lock; only the counter and the
					// best-so-far pair are updated under lock(list), which is private to this
					// part.
					var zhCount = GetTotalEx(idxs.Select(idx => list2[idx]).ToArray()).TrueCount();
					lock (list)
					{
						iCompleted++;
						// Strict greater-than keeps the first combination to reach a count, and
						// because combinations finish in parallel, which of several equal ones
						// wins can change between runs.
						if (zhCount > maxCount)
						{
							maxCount = zhCount;
							bestIdxs = idxs;
						}
						// A progress line is printed every 100000 combinations, tagged with the
						// part's index as row.
						if (iCompleted % 100000 == 0)
						{
							printIt($"{part}：已计算{iCompleted}个组合，最大覆盖{maxCount}", idxOfPart1);
						}
					}
				};

				// The outer index runs in parallel and the nested loops form only increasing index
				// tuples, so each combination of exactly count totals is checked once. Example: 30
				// totals with count 5 give C(30,5) = 142506 combinations.
				Parallel.For(0, list.Count, i =>
				{
					if (count == 1)
					{
						checkZh(new[] { i });
						return;
					}
					for (int j = i + 1; j < list.Count; j++)
					{
						if (count == 2)
						{
							checkZh(new[] { i, j });
							continue;
						}
						for (int k = j + 1; k < list.Count; k++)
						{
							if (count == 3)
							{
								checkZh(new[] { i, j, k });
								continue;
							}
							for (int n = k + 1; n < list.Count; n++)
							{
								if (count == 4)
								{
									checkZh(new[] { i, j, k, n });
									continue;
								}
								for (int m = n + 1; m < list.Count; m++)
								{
									checkZh(new[] { i, j, k, n, m });
								}
							}
						}
					}
				});

				if (bestIdxs != null)
				{
					foreach (var idx in bestIdxs)
					{
						haset[list[idx]] = true;
					}
				}
				printIt($"{part}：计算完成，最大覆盖{maxCount}", idxOfPart1);
			});

			var result = haset.Keys.ToList();
			var allCount = GetTotalEx(totalInfos.Where(p => p != null).Select(p => p.GetCustomBitArray(null))).TrueCount();
			var bestCount = GetTotalEx(result.Select(p => p.GetCustomBitArray(null))).TrueCount();
			// cover compares the true bits of the combined winners with those of every non-null
			// total, and is 0 when no bits are set at all.
			cover = allCount > 0 ? bestCount / (double)allCount : 0;
			return result;
		}
		
		/// <summary>
		/// Same per-part search as GetBestTotalInfosEx, except that the combination size is capped
		/// only by maxZh and the index tuples are generated up front instead of by nested loops.
		/// </summary>
		public IEnumerable<QdCoverTotal> GetBestTotalInfosEx2(IEnumerable<QdCoverTotal> totalInfos,
			ref double cover,
			int maxZh = 5)
		{
			var prlockObj = new object();
			var vlist = Enum.GetValues(typeof(QdPart)).Cast<QdPart>().ToList();
			Action<string, int, int> printIt = (msg, iStart, idx) =>
			{
				lock (prlockObj)
				{
					Console.WriteLine($"{iStart + idx}: {msg}");
				}
			};
			var haset = new ConcurrentDictionary<QdCoverTotal, bool>();

			Parallel.For(0, vlist.Count, idxOfPart1 =>
			{
				var part = vlist[idxOfPart1];
				var strPartPrint = part.ToString();
				var list = totalInfos
					.Where(p => p != null && p.WithCodeDict.Any(q => q.Key.QdbmToPart() == part))
					.OrderByDescending(p => p.WithCodeDict.Count(q => q.Key.QdbmToPart() == part))
					.ToList();
				// No fixed cap here: count is min(list.Count, maxZh), and the number of stored
				// combinations grows as C(n, count).
				int count = Math.Min(list.Count, maxZh);
				if (count <= 0)
				{
					return;
				}
				// Bit arrays are computed once per total and looked up by total, rather than
				// rebuilt for every combination.
				var bitDict = new Dictionary<QdCoverTotal, CustomBitArray>();
				foreach (var item in list)
				{
					bitDict[item] = item.GetCustomBitArray(null);
				}

				//生成所有组合
				var idxLists = new List<List<int>> { new List<int>() };
				for (int size = 0; size < count; size++)
				{
					var nextLists = new List<List<int>>();
					foreach (var idxs in idxLists)
					{
						int start = idxs.Count == 0 ? 0 : idxs[idxs.Count - 1] + 1;
						for (int x = start; x < list.Count; x++)
						{
							nextLists.Add(new List<int>(idxs) { x });
						}
					}
					idxLists = nextLists;
				}
				var allzhlist = idxLists.Select(idxs => idxs.Select(x => list[x]).ToList()).ToList();

				long maxCount = -1;
				List<QdCoverTotal> maxzhlist = null;
				long iCompleted = 0;
				// Scoring runs in parallel outside the lock; lock(allzhlist) guards the counter
				// and the best combination, and a tie goes to whichever combination finishes
				// first.
				Parallel.For(0, allzhlist.Count, i =>
				{
					var zhCount = GetTotalEx(allzhlist[i].Select(p => bitDict[p])).TrueCount();
					lock (allzhlist)
					{
						iCompleted++;
						if (zhCount > maxCount)
						{
							maxCount = zhCount;
							maxzhlist = allzhlist[i];
						}
						if (iCompleted % 100000 == 0)
						{
							// The row passed is 0 + idxOfPart1, so each line is tagged with its
							// part's index.
							printIt($"{strPartPrint}：已计算{iCompleted}/{allzhlist.Count}个组合，最大覆盖{maxCount}", 0, idxOfPart1);
						}
					}
				});

				if (maxzhlist != null)
				{
					foreach (var item in maxzhlist)
					{
						haset[item] = true;
					}
				}
				printIt($"{strPartPrint}：计算完成，最大覆盖{maxCount}", 0, idxOfPart1);
			});

			var result = haset.Keys.ToList();
			// Coverage is measured as in GetBestTotalInfosEx: the winners' combined true bits over
			// those of all non-null totals.
			var allCount = GetTotalEx(totalInfos.Where(p => p != null).Select(p => p.GetCustomBitArray(null))).TrueCount();
			var bestCount = GetTotalEx(result.Select(p => p.GetCustomBitArray(null))).TrueCount();
			cover = allCount > 0 ? bestCount / (double)allCount : 0;
			return result;
		}
		
		/// <summary>
		/// Ignores parts and searches the whole set of totals for the single combination of min(n,
		/// maxZh) totals with the most combined true bits, then returns it with its share of all
		/// bits.
		/// </summary>
		public IEnumerable<QdCoverTotal> GetBestTotalInfosEx3(IEnumerable<QdCoverTotal> totalInfos,
			ref double cover,
			int maxZh = 5)
		{
			var prlockObj = new object();
			Action<string, int> printIt = (msg, row) =>
			{
				lock (prlockObj)
				{
					Console.WriteLine($"{row}: {msg}");
				}
			};

			// Ranked by total key count, which fixes the index order of the generated
			// combinations.
			var list = totalInfos.Where(p => p != null)
				.OrderByDescending(p => p.WithCodeDict.Count)
				.ToList();
			int count = Math.Min(list.Count, maxZh);
			if (count <= 0)
			{
				// With no non-null totals the result is empty and cover is set to 0 before
				// returning.
				cover = 0;
				return new List<QdCoverTotal>();
			}
			var bitDict = new Dictionary<QdCoverTotal, CustomBitArray>();
			foreach (var item in list)
			{
				bitDict[item] = item.GetCustomBitArray(null);
			}
			// allcount is the denominator for cover and for the progress lines.
			var allcount = GetTotalEx(bitDict.Values).TrueCount();

			//生成所有组合
			var idxLists = new List<List<int>> { new List<int>() };
			for (int size = 0; size < count; size++)
			{
				var nextLists = new List<List<int>>();
				foreach (var idxs in idxLists)
				{
					int start = idxs.Count == 0 ? 0 : idxs[idxs.Count - 1] + 1;
					for (int x = start; x < list.Count; x++)
					{
						nextLists.Add(new List<int>(idxs) { x });
					}
				}
				idxLists = nextLists;
			}
			// Combinations are materialized as lists of totals, so the whole set is held in memory
			// before scoring starts.
			var allzhlist = idxLists.Select(idxs => (IEnumerable<QdCoverTotal>)idxs.Select(x => list[x]).ToList()).ToList();

			long maxCount = -1;
			IEnumerable<QdCoverTotal> maxzhlist = null;
			long iCompleted = 0;
			// Parallel scoring, with ties going to whichever combination finishes first; at least
			// one combination exists here, so maxCount ends at 0 or more.
			Parallel.For(0, allzhlist.Count, i =>
			{
				var zhCount = GetTotalEx(allzhlist[i].Select(p => bitDict[p])).TrueCount();
				lock (allzhlist)
				{
					iCompleted++;
					if (zhCount > maxCount)
					{
						maxCount = zhCount;
						maxzhlist = allzhlist[i];
					}
					if (iCompleted % 100000 == 0)
					{
						printIt($"已计算{iCompleted}/{allzhlist.Count}个组合，最大覆盖{maxCount}/{allcount}", 0);
					}
				}
			});
			printIt($"计算完成，最大覆盖{maxCount}/{allcount}", 0);

			var result = (maxzhlist ?? new List<QdCoverTotal>()).ToList();
			// Because a single combination is returned, cover is maxCount over allcount directly,
			// with no second fold needed.
			cover = allcount > 0 ? maxCount / (double)allcount : 0;
			return result;
		}
		
		/// <summary>
		/// Sequential form of GetBestTotalInfosEx3. Combinations are scored one at a time in
		/// generation order, so among equal counts the first in that order wins and the result is
		/// repeatable.
		/// </summary>
		public IEnumerable<QdCoverTotal> GetBestTotalInfosEx5(IEnumerable<QdCoverTotal> totalInfos,
			ref double cover,
			int maxZh = 5)
		{
			var prlockObj = new object();
			Action<string, int> printIt = (msg, row) =>
			{
				lock (prlockObj)
				{
					Console.WriteLine($"{row}: {msg}");
				}
			};

			var list = totalInfos.Where(p => p != null)
				.OrderByDescending(p => p.WithCodeDict.Count)
				.ToList();
			int count = Math.Min(list.Count, maxZh);
			if (count <= 0)
			{
				cover = 0;
				return new List<QdCoverTotal>();
			}
			var bitDict = new Dictionary<QdCoverTotal, CustomBitArray>();
			foreach (var item in list)
			{
				bitDict[item] = item.GetCustomBitArray(null);
			}
			var allcount = GetTotalEx(bitDict.Values).TrueCount();

			//生成所有组合
			var idxLists = new List<List<int>> { new List<int>() };
			for (int size = 0; size < count; size++)
			{
				var nextLists = new List<List<int>>();
				foreach (var idxs in idxLists)
				{
					int start = idxs.Count == 0 ? 0 : idxs[idxs.Count - 1] + 1;
					for (int x = start; x < list.Count; x++)
					{
						nextLists.Add(new List<int>(idxs) { x });
					}
				}
				idxLists = nextLists;
			}

			long maxCount = -1;
			List<QdCoverTotal> maxzhlist = null;
			long iCompleted = 0;
			foreach (var idxs in idxLists)
			{
				// Each tuple is turned into its list of totals only when it is scored, rather than
				// converting all tuples first.
				var zhlist = idxs.Select(x => list[x]).ToList();
				var zhCount = GetTotalEx(zhlist.Select(p => bitDict[p])).TrueCount();
				iCompleted++;
				if (zhCount > maxCount)
				{
					maxCount = zhCount;
					maxzhlist = zhlist;
				}
				if (iCompleted % 100000 == 0)
				{
					printIt($"已计算{iCompleted}/{idxLists.Count}个组合，最大覆盖{maxCount}/{allcount}", 0);
				}
			}
			printIt($"计算完成，最大覆盖{maxCount}/{allcount}", 0);

			var result = maxzhlist ?? new List<QdCoverTotal>();
			// cover is maxCount over allcount, or 0 when no total has any bit set.
			cover = allcount > 0 ? maxCount / (double)allcount : 0;
			return result;
		}
		
	}
	
}
