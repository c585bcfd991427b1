/*
 * Keeps a document's hardware, CSP and software log records, indexes them in three dictionaries,
 * and puts a copy of every new or merged record into a separate import log. The FindOrNew methods
 * look a record up by its format string or software identity. They then either merge it into the
 * existing record or give it a new LogId, and update the main list, the dictionaries and the
 * import log together. GetRyjxxLogByStr parses a serialized log string back into items and
 * resolves their id references through the log-string dictionary, so that dictionary must be
 * current before parsing. JzzjInit starts a session by clearing the log, and JzzjFinish either
 * clears it again or merges the import log into it and reloads the document's log. The export
 * helpers can also load a change record keyed by an encrypted timestamp.
 */
namespace RaldaZa.QD2013.QDBusiness.RyjInfo
{
    using RaldaZa.Framework.Core;
    using RaldaZa.QD2013.Lock;
    using RaldaZa.QD2013.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using static RaldaZa.Framework.Core.FunctionHelper;

    /// <summary>
    /// 软件加工顺序历史记录（主软件）
    /// </summary>
    public class RyjxxHelper : IRyjxxHelper
    {
        /// <summary>
        /// Source of the main log at construction, and the object whose log Refresh replaces.
        /// </summary>
        private readonly Document _document;

        /// <summary>
        /// 主
        /// </summary>
        private readonly HdLogInfo _HdLogInfo;
        /// <summary>
        /// 临时
        /// </summary>
		private readonly HdLogInfo _ImportHdLogInfo;

        /// <summary>
        /// 当前机电信息
        /// </summary>
        private HdItem _currentHdItem;
        private SoftWareItem _currentSoftWareItem;
        /// <summary>
        /// Takes the document's existing log object as the main log (a shared reference) and starts
        /// an empty import log. RebuildCache runs last because it reads _HdLogInfo.
        /// </summary>
        public RyjxxHelper(Document document)
        {
            _document = document;

            _HdLogInfo = _document.HdLogInfo;

            _ImportHdLogInfo = new HdLogInfo();
            RebuildCache();
        }

        /// <summary>
        /// Empties the main log, blanks its creator and modifier, and rebuilds the caches so the
        /// dictionaries match the empty lists. The import log and any pending remark are left as
        /// they are.
        /// </summary>
        public void Clear()
        {
            _HdLogInfo?.Clear();
            _HdLogInfo.CreateModifyInfo.Modifier = "";
			_HdLogInfo.CreateModifyInfo.Creator = "";
            RebuildCache();
        }

        /// <summary>
        /// 缓存数据
        /// </summary>
        private void RebuildCache()
        {
            // ToDictionary throws ArgumentException when two records give the same key, so each
            // list must hold no duplicate format strings or log strings.
            _hditems = _HdLogInfo.HdItems.ToDictionary(x => x.HdInfo.GetFormatString(), y => y);
            _cspitems = _HdLogInfo.CspItems.ToDictionary(x => x.CspInfo.GetFormatString(), y => y);
            _ryjxxLogItemBases = _HdLogInfo.RyjxxLogItemBases.ToDictionary(x => x.ToLogString(), y => y);
        }

        public void JzzjInit()
        {
            Clear();
        }

        /// <summary>
        /// With save set, the main log is cleared. Otherwise the import log is merged into the main
        /// log and the document's log is reloaded.
        /// </summary>
        public void JzzjFinish(bool save)
        {
            if (save)
            {
                Clear();
            }
            else
            {
                ToImportHdLog();
                Refresh();
            }
        }

        private void Refresh()
        {
            // Replaces the document's log object with the one from its read-only list. This helper
            // still holds the previous object in _HdLogInfo.
            _document.HdLogInfo = _document.GetReadOnlyXmList().HdLogInfo;
        }

        private string GetHashCode(HardInfo c)
        {
            return c.GetFormatString();
        }

        /// <summary>
        /// Hardware records keyed by HdInfo.GetFormatString(). Filled by RebuildCache and by the
        /// cache-miss path of FindOrNewByHd.
        /// </summary>
        private Dictionary<string, HdItem> _hditems;

        /// <summary>
        /// CSP records keyed by CspInfo.GetFormatString(). Filled by RebuildCache and by
        /// FindOrNewByCspItem.
        /// </summary>
        private Dictionary<string, CspItem> _cspitems;

        /// <summary>
        /// Every record keyed by its ToLogString(). ParseRyjxxIds resolves ids through it, and
        /// every FindOrNew path that adds or replaces a record writes to it.
        /// </summary>
        private Dictionary<string, RyjxxLogItemBase> _ryjxxLogItemBases;

        /// <summary>
        /// Stores a remark for the next hardware or CSP record that goes through a cache-miss path;
        /// that record takes it as both creator and modifier.
        /// </summary>
        public void UseRemark(string remark)
        {
            _createRemark = remark;
        }

        /// <summary>
        /// 修改人员信息
        /// </summary>
        private void TryUpdateItemRemark(RyjInfoLogBaseElement element)
        {
            // A null or empty remark leaves the element unchanged. A set remark is applied once
            // and then cleared, so only one element receives it.
            if (!string.IsNullOrEmpty(_createRemark))
            {
                element.CreateModifyInfo.Creator = _createRemark;
                element.CreateModifyInfo.Modifier = _createRemark;
                _createRemark = null;
            }
        }
        private string _createRemark;

        /// <summary>
        /// Replaced by a fresh log on each FindCreateQdghsj call.
        /// </summary>
        private HdLogInfo _TempHdLogInfo;

        /// <summary>
        /// Returns the value unchanged; both parse branches route MAC strings through it.
        /// </summary>
        private static string GetFormatMacs(string macs)
        {
            return macs;
        }

        private static string GetFormatDiskSerials(string diskSerials)
        {
            return diskSerials;
        }
        /// <summary>
        /// Reads _currentHdItem, which must be set before calling.
        /// </summary>
        public HdItem FindOrNewByCurrentHd()
        {
            var curHdItem = _currentHdItem;
            return FindOrNewByHd(curHdItem);
        }

        public HdItem FindOrNewByHd(HdItem otherHdItem)
        {
            var formatString = otherHdItem.HdInfo.GetFormatString();
            // On a cache hit the merged record is only returned. It is not written back to the
            // list, the dictionaries or the import log, and no remark is applied.
            if (_hditems.TryGetValue(formatString, out var hdItem))
            {
                hdItem = hdItem.MergeWith(otherHdItem);
            }
            else
            {
                // On a cache miss the list is still scanned by format string before the record is
                // treated as new.
                hdItem = _HdLogInfo.HdItems.FirstOrDefault(t => t.HdInfo.GetFormatString() == formatString);
                if (hdItem == null)
                {
                    hdItem = otherHdItem;
                    // A new record takes the next id from GetMaxLogId, goes into the list and both
                    // dictionaries, and a copy goes into the import log.
                    hdItem.LogId = GetMaxLogId();
                    _HdLogInfo.HdItems.Add(hdItem);
                    _ryjxxLogItemBases[hdItem.ToLogString()] = hdItem;
                    _hditems[formatString] = hdItem;

                    _ImportHdLogInfo.HdItems.Add(hdItem.Copy());
                    // The creator is stamped with the current user after the import copy is taken.
                    hdItem.CreateModifyInfo.Creator = Security.UserName;
                }
                else
                {
                    hdItem = hdItem.MergeWith(otherHdItem);
                    // Every entry with the same format string is removed before the merged record
                    // is added, leaving one entry per key. The import log gets the same
                    // replacement.
                    _HdLogInfo.HdItems.RemoveAll(t => t.HdInfo.GetFormatString() == formatString);
                    _HdLogInfo.HdItems.Add(hdItem);
                    _ryjxxLogItemBases[hdItem.ToLogString()] = hdItem;
                    _hditems[formatString] = hdItem;

                    _ImportHdLogInfo.HdItems.RemoveAll(t => t.HdInfo.GetFormatString() == formatString);
                    _ImportHdLogInfo.HdItems.Add(hdItem.Copy());
                    hdItem.CreateModifyInfo.Creator = Security.UserName;
                }
                TryUpdateItemRemark(hdItem);
            }

            return hdItem;
        }

        /// <summary>
        /// Joins the LogIds of the current software item's CSP records with '|'; ids 3 and 7 give
        /// "3|7". string.Join enumerates the lazy sequence, so the lookups and creations happen
        /// here.
        /// </summary>
        public string FindOrNewIdsByCurrentCsp()
        {
            var ids = string.Join("|", FindOrNewByCurrentCspItems().Select(t => t.LogId));
            return ids;
        }

        /// <summary>
        /// Lazy iterator: no record is looked up or created until it is enumerated, and enumerating
        /// twice runs FindOrNewByCspItem twice.
        /// </summary>
        public IEnumerable<CspItem> FindOrNewByCurrentCspItems()
        {
            var curCspItems = _currentSoftWareItem.CspItems;
            foreach (var cspItem in curCspItems)
            {
                yield return FindOrNewByCspItem(cspItem);
            }
        }

        /// <summary>
        /// Same flow as FindOrNewByHd, keyed by CspInfo.GetFormatString() and working on the CSP
        /// list, dictionary and import list.
        /// </summary>
        public CspItem FindOrNewByCspItem(CspItem otherCspItem)
        {
            var formatString = otherCspItem.CspInfo.GetFormatString();
            CspItem cspItem;
            if (_cspitems.TryGetValue(formatString, out cspItem))
            {
                cspItem = cspItem.MergeWith(otherCspItem);
            }
            else
            {
                cspItem = _HdLogInfo.CspItems.FirstOrDefault(t => t.CspInfo.GetFormatString() == formatString);
                if (cspItem == null)
                {
                    cspItem = otherCspItem;
                    cspItem.LogId = GetMaxLogId();
                    _HdLogInfo.CspItems.Add(cspItem);
                    _ryjxxLogItemBases[cspItem.ToLogString()] = cspItem;
                    _cspitems[formatString] = cspItem;

                    _ImportHdLogInfo.CspItems.Add(cspItem.Copy());
                    cspItem.CreateModifyInfo.Creator = Security.UserName;
                }
                else
                {
                    cspItem = cspItem.MergeWith(otherCspItem);
                    _HdLogInfo.CspItems.RemoveAll(t => t.CspInfo.GetFormatString() == formatString);
                    _HdLogInfo.CspItems.Add(cspItem);
                    _ryjxxLogItemBases[cspItem.ToLogString()] = cspItem;
                    _cspitems[formatString] = cspItem;

                    _ImportHdLogInfo.CspItems.RemoveAll(t => t.CspInfo.GetFormatString() == formatString);
                    _ImportHdLogInfo.CspItems.Add(cspItem.Copy());
                    cspItem.CreateModifyInfo.Creator = Security.UserName;
                }
                TryUpdateItemRemark(cspItem);
            }
            return cspItem;
        }

        public string FindOrNewIdByCurrentHd()
        {
            var curHdItem = FindOrNewByCurrentHd();
            return curHdItem.LogId;
        }

        /// <summary>
        /// Stamps the current hardware record's Creation with local time in yyyy-MM-dd HH:mm:ss
        /// form before serializing it, so the record itself is changed.
        /// </summary>
        public string GetNewRyjxxAsLogFormat()
        {
            var curHdItem = _currentHdItem;
            curHdItem.CreateModifyInfo.Creation = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return curHdItem.ToLogString();
        }

        /// <summary>
        /// Parses a '?'-separated string lazily. Null or empty input yields nothing, and empty
        /// segments are skipped.
        /// </summary>
        public IEnumerable<RyjxxLogItem> GetRyjxxLogByStr(string ryjxx)
        {
            if (string.IsNullOrEmpty(ryjxx))
            {
                yield break;
            }

            var arr = ryjxx.Split('?');
            var endNeedLeft = new char[] { '$', '@', '#' };
            foreach (var item in arr)
            {
                if (item.Length == 0)
                {
                    continue;
                }
                
                var itemValue = item;

                // The last character marks the type: '@' is CSP (CPU log type), '#' is motherboard
                // and '$' is software. It is cut off only when it is one of these. A segment with
                // any other ending still yields an item, with no type-specific data.
                var ryjxxLogType = itemValue[itemValue.Length - 1];
                if (endNeedLeft.Contains(ryjxxLogType))
                {
                    itemValue = itemValue.Substring(0, itemValue.Length - 1);
                }

                var createModifyInfoStr = "";
                // Text after the last '*' is the create/modify info, and a '*' in the last
                // position is not treated as a separator. For example, "A,B,C,D,E,F*x-y#" gives
                // type '#', item "A,B,C,D,E,F" and info "x-y".
                var leftIdx = itemValue.LastIndexOf('*');
                if (leftIdx != -1 && leftIdx < (itemValue.Length - 1))
                {
                    createModifyInfoStr = itemValue.Substring(leftIdx + 1);
                    itemValue = itemValue.Substring(0, leftIdx);
                }

                var realCreateModifyInfoStr = createModifyInfoStr;
                // Only the outer log item gets '-' turned into '#' (x-y becomes x#y); the nested
                // record keeps the raw info string.
                if (realCreateModifyInfoStr.Contains("-"))
                {
                    realCreateModifyInfoStr = realCreateModifyInfoStr.Replace("-", "#");
                }
                var ryjxxLogItem = new RyjxxLogItem()
                {
                    CreateModifyInfo = realCreateModifyInfoStr
                };
                switch (ryjxxLogType)
                {
                    case '@':
                        {
                            ryjxxLogItem.LogType = RyjxxLogItemType.CPU;
                            // Expects at least three '^' parts. Part 0 holds eight comma fields,
                            // the fifth parsed with double.Parse, and part 2 holds the ids. Fewer
                            // parts or fields throw IndexOutOfRangeException, and a non-number
                            // throws FormatException.
                            var cspItemArr = itemValue.Split('^');
                            var cspItemValue = cspItemArr[0];
                            var cspValue = cspItemArr[2];
                            var cspInfoArr = cspItemValue.Split(',');
                            ryjxxLogItem.CspItem = new CspItem
                            {
                                CspInfo = new CspInfo
                                {
                                    Vendor = cspInfoArr[0],
                                    Id = cspInfoArr[1],
                                    Version = cspInfoArr[2],
                                    Cs = cspInfoArr[3],
                                    JiSu = double.Parse(cspInfoArr[4]),
                                    HardHash = cspInfoArr[5],
                                    HardMacs = GetFormatMacs(cspInfoArr[6]),
                                    DiskSerials = GetFormatDiskSerials(cspInfoArr[7])
                                },
                                CreateModifyInfo = createModifyInfoStr
                            };
                            ParseRyjxxIds(ryjxxLogItem, cspValue, true);
                        }
                        break;
                    case '#':
                        {
                            ryjxxLogItem.LogType = RyjxxLogItemType.MotherBoard;
                            // Expects six comma fields in order: baseboard, its index, BIOS, its
                            // index, MACs and disk serials.
                            var names = itemValue.Split(',');
                            ryjxxLogItem.HdItem = new HdItem
                            {
                                HdInfo = new HdInfo
                                {
                                    BaseBoard = names[0],
                                    IndexBaseBoard = names[1],
                                    BiosInfo = names[2],
                                    IndexBiosInfo = names[3],
                                    Macs = GetFormatMacs(names[4]),
                                    DiskSerials = GetFormatDiskSerials(names[5])
                                },
                                CreateModifyInfo = createModifyInfoStr
                            };
                        }
                        break;
                    case '$':
                        {
                            ryjxxLogItem.LogType = RyjxxLogItemType.SoftWare;
                            // Part 0 holds vendor, classify, type, name and hash; part 1 holds the
                            // '|'-separated ids.
                            var temps = itemValue.Split('^');
                            var bh = temps[0];
                            var s = temps[1];
                            var bhs = bh.Split(',');
                            var softWareInfo = new SoftWareInfo
                            {
                                Vendor = bhs[0],
                                SoftwareClassify = bhs[1],
                                SoftwareType = bhs[2],
                                SoftwareName = bhs[3],
                                Hashcode = bhs[4],
                            };
                            ryjxxLogItem.SoftWareItem = new SoftWareItem
                            {
                                SoftWareInfo = softWareInfo,
                                CreateModifyInfo = createModifyInfoStr
                            };
                            ParseRyjxxIds(ryjxxLogItem, s, true);
                        }
                        break;
                }
                yield return ryjxxLogItem;
            }
        }

        /// <summary>
        /// Resolves each '|'-separated id through _ryjxxLogItemBases. For CPU items the matches go
        /// to CpuItems and for software items to HdItems, both without duplicates; motherboard
        /// items take none.
        /// </summary>
        private void ParseRyjxxIds(RyjxxLogItem ryjxxLogItem, string ids, bool throwOnError)
        {
            var idlist = ids.Split('|');
           
            foreach (var id in idlist)
            {
                if (_ryjxxLogItemBases.TryGetValue(id, out var logItemBase))
                    switch (ryjxxLogItem.LogType)
                    {
                        case RyjxxLogItemType.CPU:
                            {
                                if (!ryjxxLogItem.CpuItems.Contains(logItemBase))
                                {
                                    ryjxxLogItem.CpuItems.Add(logItemBase);
                                }
                            }
                            break;
                        case RyjxxLogItemType.MotherBoard:
                            break;
                        case RyjxxLogItemType.SoftWare:
                            {
                                if (!ryjxxLogItem.HdItems.Contains(logItemBase))
                                {
                                    ryjxxLogItem.HdItems.Add(logItemBase);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                else
                {
                    // Both callers pass true, so an unknown id throws OperateFailureException and
                    // stops the enumeration of GetRyjxxLogByStr.
                    if (throwOnError)
                    {
                        throw new ProGlobal.OperateFailureException("加工顺序中启动配置不对(" + id + ")");
                    }
                }
            }
        }

        /// <summary>
        /// Runs FindOrNewByCurrentHd for its effect on the log.
        /// </summary>
        public void FindCreateAllForExport()
        {
            var hd = FindOrNewByCurrentHd();
        }

        private static string AppendStr(string str1, string str2, char div = ',')
        {
            return str1 + div + str2;
        }

        /// <summary>
        /// Adds the divider only when the strings differ: "a" and "b" give "a,b", while "a" and "a"
        /// give "a".
        /// </summary>
        private static string AppendStrByNotSame(string str1, string str2, char div = ',')
        {
            if (str1 != str2)
            {
                return str1 + div + str2;
            }
            return str1;
        }

        public SoftWareItem FindOrNewByCurrentSoftWareItem()
        {
            var curSoftWareItem = _currentSoftWareItem;
            return FindOrNewBySoftWareItem(curSoftWareItem);
        }

        /// <summary>
        /// Matches on type, name, vendor and hash (not classify) and takes one of three paths: a
        /// new record, a record already in both the main and import logs, or a record in the main
        /// log only.
        /// </summary>
        public SoftWareItem FindOrNewBySoftWareItem(SoftWareItem otherSoftWareItem)
        {
            var softWareInfo = otherSoftWareItem.SoftWareInfo;
            var existsSoftWareItem = FindSoftWareItemInList(_HdLogInfo.SoftWareItems, otherSoftWareItem);
            if (existsSoftWareItem == null)
            {
                // New record: it takes the next id, goes into the main list and the log-string
                // dictionary, a copy goes into the import log, and then the creator is stamped.
                otherSoftWareItem.LogId = GetMaxLogId();
                _HdLogInfo.SoftWareItems.Add(otherSoftWareItem);
                _ryjxxLogItemBases[otherSoftWareItem.ToLogString()] = otherSoftWareItem;

                var importItem = otherSoftWareItem.Copy();
                _ImportHdLogInfo.SoftWareItems.Add(importItem);
                otherSoftWareItem.CreateModifyInfo.Creator = Security.UserName;
                return otherSoftWareItem;
            }

            // Also present in the import log: the merged record keeps the import entry's LogId and
            // takes its creator data.
            var item = FindSoftWareItemInList(_ImportHdLogInfo.SoftWareItems, otherSoftWareItem);
            if (item != null)
            {
                existsSoftWareItem = existsSoftWareItem.MergeWith(otherSoftWareItem);
                existsSoftWareItem.LogId = item.LogId;
                var key = existsSoftWareItem.ToLogString();
                // If the import entry has no creator, its modifier is used as creator. Otherwise
                // its whole CreateModifyInfo is taken.
                if (string.IsNullOrEmpty(item.CreateModifyInfo.Creator))
                {
                    existsSoftWareItem.CreateModifyInfo.Creator = item.CreateModifyInfo.Modifier;
                }
                else
                {
                    existsSoftWareItem.CreateModifyInfo = item.CreateModifyInfo;
                }
                // Old entries are removed by SoftWareInfo.ToString() equality before the merged
                // copy is added. The main record then takes the CreateModifyInfo of that new
                // import copy.
                _ImportHdLogInfo.SoftWareItems.RemoveAll(t => t.SoftWareInfo.ToString() == softWareInfo.ToString());
                item = existsSoftWareItem.Copy();
                _ImportHdLogInfo.SoftWareItems.Add(item);

                _HdLogInfo.SoftWareItems.RemoveAll(t => t.SoftWareInfo.ToString() == softWareInfo.ToString());
                existsSoftWareItem.CreateModifyInfo = item.CreateModifyInfo;
                _HdLogInfo.SoftWareItems.Add(existsSoftWareItem);

                _ryjxxLogItemBases[key] = existsSoftWareItem;
            }
            else
            {
                // Main log only: merge, replace the entry in the main list, stamp the current user
                // as creator, then add a copy to the import log.
                existsSoftWareItem = existsSoftWareItem.MergeWith(otherSoftWareItem);
                var key = existsSoftWareItem.ToLogString();

                _HdLogInfo.SoftWareItems.RemoveAll(t => t.SoftWareInfo.ToString() == softWareInfo.ToString());
                _HdLogInfo.SoftWareItems.Add(existsSoftWareItem);

                existsSoftWareItem.CreateModifyInfo.Creator = Security.UserName;
                item = existsSoftWareItem.Copy();
                _ImportHdLogInfo.SoftWareItems.Add(item);

                _ryjxxLogItemBases[key] = existsSoftWareItem;
            }
            return existsSoftWareItem;
        }

        private static SoftWareItem FindSoftWareItemInList(IEnumerable<SoftWareItem> list, SoftWareItem findSoftWareItem)
        {
            foreach (var item in list)
            {
                if (item.SoftWareInfo.SoftwareType != findSoftWareItem.SoftWareInfo.SoftwareType)
                    continue;
                if (item.SoftWareInfo.SoftwareName != findSoftWareItem.SoftWareInfo.SoftwareName)
                    continue;
                if (item.SoftWareInfo.Vendor != findSoftWareItem.SoftWareInfo.Vendor)
                    continue;
                if (item.SoftWareInfo.Hashcode != findSoftWareItem.SoftWareInfo.Hashcode)
                    continue;
                return item;
            }
            return null;
        }

        /// <summary>
        /// The time is formatted as yyyyMMddHHmmss, fourteen digits.
        /// </summary>
        public void FindCreateAllForExport(DateTime dt, bool isAppQdGhsj = true)
        {
            FindCreateAllForExport(dt.ToString("yyyyMMddHHmmss"), isAppQdGhsj);
        }

        /// <summary>
        /// 加密
        /// </summary>
        private string GetSjSyId(string dt)
        {
            // Encrypts the timestamp string with a fixed key through FunctionHelper.EncryptString
            // and returns the result Base64-encoded.
            return EncryptString(dt, "ENCRYPTION_KEY_PLACEHOLDER", out var iv).EnToBase64String();
        }

        /// <summary>
        /// Records the current hardware first, then loads the change record for dtstr unless
        /// isAppQdGhsj is false.
        /// </summary>
        public void FindCreateAllForExport(string dtstr, bool isAppQdGhsj = true)
        {
            FindCreateAllForExport();
            if (isAppQdGhsj)
            {
                FindCreateQdghsj(dtstr);
            }
        }

        /// <summary>
        /// 清单更换记录检索
        /// </summary>
        public void FindCreateQdghsj(DateTime dt)
        {
            FindCreateQdghsj(dt.ToString("yyyyMMddHHmmss"));
        }

        /// <summary>
        /// Each call replaces _TempHdLogInfo with a fresh log that ImportMobileDtYcsHelper fills
        /// from the encrypted id.
        /// </summary>
        public void FindCreateQdghsj(string dtstr)
        {
            var sjsyid = GetSjSyId(dtstr);
            _TempHdLogInfo = new HdLogInfo();
            _TempHdLogInfo.ImportMobileDtYcsHelper(sjsyid);
        }

        /// <summary>
        /// Builds a new log holding copies of the software, CSP and hardware records that
        /// DoCopyRyjxxByUseDt selects; the main log is not changed.
        /// </summary>
        public HdLogInfo CopyByUseDt(HashSet<string> dts)
        {
            var hdLogInfo = new HdLogInfo();
            DoCopyRyjxxByUseDt(_HdLogInfo.SoftWareItems, hdLogInfo.SoftWareItems, dts);
            DoCopyRyjxxByUseDt(_HdLogInfo.CspItems, hdLogInfo.CspItems, dts);
            DoCopyRyjxxByUseDt(_HdLogInfo.HdItems, hdLogInfo.HdItems, dts);

            return hdLogInfo;
        }

        /// <summary>
        /// 复制算号使用记录
        /// </summary>
        private void DoCopyRyjxxByUseDt<T>(IEnumerable<T> elements, IList<T> newList, HashSet<string> dts)
            where T : RyjInfoLogByTimeBaseElement, new()
        {
            // When the source is a collection whose count equals the cached CSP count, every
            // element is copied and its UseDateTime is replaced by dts. Otherwise only elements
            // whose use-date set shares a value with dts are copied, and their UseDateTime is left
            // unchanged.
            if (elements is ICollection<T> cList && cList.Count == _cspitems.Count)
            {
                foreach (var element in elements)
                {
                    var newElement = element.Copy();
                    newElement.CreateModifyInfo.UseDateTime = dts;
                    newList.Add(newElement);
                }
            }
            else
            {
                foreach (var element in elements)
                {
                    if (!dts.Overlaps(element.CreateModifyInfo.UseDateTimeSet))
                    {
                        continue;
                    }
                    var newElement = element.Copy();
                    newList.Add(newElement);
                }
            }
        }

        public void AddByOtherDocRyjxx(HdLogInfo logInfo)
        {
            // Does nothing when there is no main log.
            _HdLogInfo?.AddByOtherDocRyjxx(logInfo);
        }

        /// <summary>
        /// 生成导出数据库时机电信息
        /// </summary>
        public void ToImportHdLog()
        {
            // Merges the records gathered in the import log into the main log; JzzjFinish(false)
            // calls this before Refresh.
            _HdLogInfo.ImportRyjxx(_ImportHdLogInfo);
        }
    }
}
