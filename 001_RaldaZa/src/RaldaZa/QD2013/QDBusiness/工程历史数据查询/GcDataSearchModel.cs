/*
 * Finds historical project bill items by building search helpers over stored project files and
 * then querying them. Helpers come from GetAllSeachHelper, which gathers project file names from
 * the local folder or the file service (and, outside test mode, from the database) and feeds them
 * to DoBuildIndexOfXmllFormat. GetMyDbSeachHelper and GetSeachHelper keep built helpers in the
 * static _cacheDict, keyed by an index path. SearchData and SearchDataByNewProject query a helper
 * and flatten the hits into ordered QdInfo results. The static caches are shared by every instance
 * and are emptied only by Reset. The Do... methods forward to delegates that the caller must set
 * first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Collections;
using System.Threading.Tasks;
using System.Threading;
using System.Text;
using System.Runtime;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// 项目数据检索模块
    /// </summary>
    public class GcDataSearchModel
    {

		// 要不要不加锁，或者读写锁(不行，因为反序列化非常耗时)
		static ConcurrentDictionary<string, GcDataSearchHelper> _cacheDict = new ConcurrentDictionary<string, GcDataSearchHelper>();

		/// <summary>
		/// 获取或设置模块配置
		/// </summary>
		public GcDataSearchConfig Config { get; set; }
        /// <summary>
        /// 事件:调用数据事件
        /// </summary>
        public InovkeDataAction OnInvokeData { get; set; }
        /// <summary>
        /// 事件:下一定额
        /// </summary>
        public NextQdAction OnNextQdAction { get; set; }
        /// <summary>
        /// 显示所有结果列表
        /// </summary>
        public ShowListAction OnShowList { get; set; }

		/// <summary>
		/// 事件：解除单元格的编辑状态
		/// </summary>
		public UnLockDyDeAction OnUnLockDyDeAction { get; set; }

		#region 单例模式
		public GcDataSearchModel() 
		{
		}
		/// <summary>
		/// 默认的项目数据检索模块实例
		/// </summary>
		public static GcDataSearchModel Defalut
		{
			// Every instance shares the same static caches, so this instance differs from a new
			// one only in its delegates and Config.
			get { return _defalut; }
		}

		/// <summary>
		/// Returns the cached MD5 of the file at path, computing and storing it on the first
		/// request. Two concurrent first calls may both hash the file, and TryAdd keeps whichever
		/// result is stored first.
		/// </summary>
		string TryGetHashCode(string path)
		{
			if (_cacheHaCodeDict.TryGetValue(path, out string v))
			{
				return v;
			}
			var val = GcDataSearchUtils.ComputeMD5(
						new FileInfo(path)
			           );
			_cacheHaCodeDict.TryAdd(path, val);

			return val;
		}
		static GcDataSearchModel _defalut = new GcDataSearchModel();
		/// <summary>
		/// Maps a file path to its MD5 text; filled by TryGetHashCode and emptied by Reset.
		/// </summary>
		static ConcurrentDictionary<string, string> _cacheHaCodeDict = new ConcurrentDictionary<string, string>();
		static object _fileLock = new Object();
		static ConcurrentHashSet<string> _builddict = new ConcurrentHashSet<string>();
		#endregion
		/// <summary>
		/// Scans every index folder except the one named exceptdir and returns the folder whose
		/// .hashes file shares the most names with files, or null when none shares any. Example:
		/// with three names, a folder matching two is kept until one matching all three is found,
		/// and then both loops stop. Only a strictly higher count replaces the current best, so
		/// ties keep the earlier folder.
		/// </summary>
		string GetBestMathedBuiledIdxOfDir(IEnumerable<string> files, string exceptdir)
		{
			string dir = null;
			int maxc = 0;
			var dirs = Directory.GetDirectories(GcDataSearchPath.Default.IndexFilesPath);
			foreach (var f in dirs)
			{
				if (Path.GetFileName(f) == exceptdir)
					continue;
				var hashes = Directory.GetFiles(f, "*.hashes");
				foreach (var h in hashes)
				{
					BuildHashInfo his;
					string josn;
					var fileOfHash = h;
					// Each .hashes file is JSON text, read through the file service as UTF-8 and
					// parsed into BuildHashInfo.
					using (var fs = FileUtils.GetFileStream(fileOfHash, FileServiceType.Gc_Index, FileType.Index))
					using (var sr = new StreamReader(fs, Encoding.UTF8))
					{
						josn = sr.ReadToEnd();
						his = JsonConvert.DeserializeObject<BuildHashInfo>(josn);
					}
					// A hash file with an empty set ends the scan of that folder's remaining hash
					// files.
					if (his.HashSets.Count == 0)
					{
						break;
					}
					var count = 0;
					foreach (var ff in files)
					{
						var hf = ff;
						if (his.HashSets.Contains(hf))
						{
							count++;
						}
					}
					if (count > 0 && count > maxc)
					{
						maxc = count;
						// The folder kept is the one that holds the matching hash file.
						dir = Path.GetDirectoryName(fileOfHash);
						if (count == files.Count())
						{
							break;
						}

					}
				}
				if (dir != null && maxc == files.Count())
				{
					break;
				}
			}
			return dir;
		}

		/// <summary>
		/// Seeds the index at idxPath by copying the best matching folder's fields.index and
		/// segments.index next to it, renamed with the .fields and .segments extensions. The
		/// numbered segment files are copied only when idxPath's .segments1 does not exist yet; for
		/// example, segments_3.index becomes the .segments3 file. File.Copy runs without overwrite,
		/// so an existing target throws.
		/// </summary>
		void CopyBestMathedBuiledIdxOfDirTo(IEnumerable<string> files, string idxPath)
		{
			var dir = GetBestMathedBuiledIdxOfDir(files, Path.GetFileNameWithoutExtension(idxPath));
			if (dir == null)
			{
				TempVars.AddFctLog("没能找到最匹配的索引文件夹。");
				return;
			}
			File.Copy(Path.Combine(dir, "fields.index"), Path.ChangeExtension(idxPath, "fields"));
			File.Copy(Path.Combine(dir, "segments.index"), Path.ChangeExtension(idxPath, "segments"));
			var ofname = Path.GetFileNameWithoutExtension(idxPath);
			var pref = "segments_";
			if (!File.Exists(Path.ChangeExtension(idxPath, ".segments1")))
			{
				var segfiles = Directory.GetFiles(dir, "segments_*.index");
				foreach (var segfile in segfiles)
				{
					var sgfname = Path.GetFileNameWithoutExtension(segfile);
					if (sgfname == ofname)
					{
						continue;
					}
					if (!sgfname.StartsWith(pref))
						continue;
					// int.Parse throws when the text after segments_ is not a number.
					var segnum = int.Parse(sgfname.Replace(pref, ""));
					var segpath = Path.ChangeExtension(idxPath, ".segments" + segnum);
					File.Copy(segfile, segpath);
				}
			}
		}

		/// <summary>
		/// Mirrors the folder tree of sourcePath under targetPath and copies every file over any
		/// existing one. Target paths are formed by text replacement, so every occurrence of
		/// sourcePath inside a path is replaced.
		/// </summary>
		static void CopyFilesRecursively(string sourcePath, string targetPath)
		{
			//Now Create all of the directories
			foreach (string dirPath in Directory.GetDirectories(sourcePath, "*",
				SearchOption.AllDirectories))
				Directory.CreateDirectory(dirPath.Replace(sourcePath, targetPath));

			//Copy all the files & Replaces any files with the same name
			foreach (string newPath in Directory.GetFiles(sourcePath, "*.*",
				SearchOption.AllDirectories))
				File.Copy(newPath, newPath.Replace(sourcePath, targetPath), true);
		}


		#region 私有方法
		/// <summary>
		/// 获取我的数据库的匹配模块
		/// </summary>
		GcDataSearchHelper GetMyDbSeachHelper()
		{
			// The total helper is cached under the path of Default.gcdb. On a miss it wraps a
			// helper built from all .gc names plus the database names, so the first call can take
			// long.
			if (!_cacheDict.TryGetValue(GcDataSearchPath.Default.GetMyIndexPath(),out var v))
		    {
				v = _cacheDict[GcDataSearchPath.Default.GetMyIndexPath()] = new GcDataSearchHelper(GetAllSeachHelper(false));
			}

            return v;
		}
		/// <summary>
		/// 获取所有(网络和本地projectCache和iindex文件夹)的匹配模块
		/// </summary>
		/// <returns></returns>
		GcDataSearchHelper GetAllSeachHelper(bool isTestOrBuildIdx = true, IWaitDialogChanger w=null)
		{
			GcDataSearchHelper help = new GcDataSearchHelper();
			var files = new List<string>();
			// Test and index builds read .rgc files; the normal path reads .gc files.
			var ext = isTestOrBuildIdx ? "*.rgc" : "*.gc";
			if (FileUtils.IsLocalGcServer)
			{
				// Locally the names come from a recursive search of GcFilesPath and keep only the
				// file name, so equal names in different subfolders appear more than once.
				files.AddRange(Directory.GetFiles(GcDataSearchPath.Default.GcFilesPath, ext, SearchOption.AllDirectories));
				files = files.Select(Path.GetFileName).ToList();
			}
			else
			{
				// Remotely the file service returns the names for this extension.
				files.AddRange(FileUtils.WinServicePushClient.GetData((byte)FileServiceType.Gc_Gc, ext));
			}
			if (!isTestOrBuildIdx)
			{
				// Outside test mode the project names from the database query are appended, and
				// the whole list is indexed into help in one build.
				var fileList = DbUtils.GetQdData(DyDataSource.定额数据, dt =>
				{
					List<string> retFiles = DbUtils.DbToList<string>(dt);
					return retFiles;
				}, @"footapp/selectGcMc", new { });
				files.AddRange(fileList);
				DoBuildIndexOfXmllFormat(w, 0, files.Count, null, null, null, help, files, null);
			}
			if (isTestOrBuildIdx)
			{
				{
					// With no configured fx entries, the gathered list is indexed as it is.
					var fxs = ConfigUtils.GetFxList();
					if (fxs.Count == 0)
					{
						DoBuildIndexOfXmllFormat(w,0, files.Count(), null, null, null, help,files, null);
					}
					else
					{
						// 认为id文件夹（它是商业版数据库的项目id）的索引文件，是正确的。
						var fdict = new HashSet<string>(files.Select(xx=>Path.GetFileName(xx)));
						// The list becomes: files in subfolders whose folder name is not already a
						// listed name, then top-level file names, then the names found
						// above. Distinct compares the strings as they are.
						files = Directory.GetDirectories(GcDataSearchPath.Default.GcFilesPath).Where(xxx=>!fdict.Contains(Path.GetFileName(xxx))).SelectMany(xx=>Directory.GetFiles(xx, ext, SearchOption.TopDirectoryOnly)).Select(xx => Path.GetFileName(xx)).Concat(
							Directory.GetFiles(GcDataSearchPath.Default.GcFilesPath, ext, SearchOption.TopDirectoryOnly).Select(xx => Path.GetFileName(xx)).Concat(
							files
							)
							).Distinct().ToList();

						foreach (var fx in fxs)
						{
							// Each fx folder sits under GcFilesPath and is named by its Id. Its
							// finished index is marked by an Id.gcdb file next to it.
							var fxFilesPath = Path.Combine(GcDataSearchPath.Default.GcFilesPath, fx.Id);
							var fxFileIndex = Path.Combine(GcDataSearchPath.Default.GcFilesPath, fx.Id + ".gcdb");
							// When that marker is missing, the folder's own files are indexed with
							// a QdZjHashSet over that folder, and its BuilededFiles.txt is copied
							// to Id.gcdb.tld. The copy throws if the source is missing or the
							// target already exists.
							if (!File.Exists(fxFileIndex))
							{
								DoBuildIndexOfXmllFormat(w, 0, files.Count(), null, null, null, help, Directory.GetFiles(fxFilesPath, ext, SearchOption.TopDirectoryOnly).Select(Path.GetFileName), new QdZjHashSet(fxFilesPath));
								File.Copy(Path.Combine(fxFilesPath,"BuilededFiles.txt"), Path.Combine(GcDataSearchPath.Default.GcFilesPath, fx.Id + ".gcdb.tld"));
							}
							fdict = new HashSet<string>(files.Select(xx => Path.GetFileName(xx)));
							// Full paths of this folder's files whose names are not yet in the
							// list are put at the front, so later fx folders end up ahead of
							// earlier ones.
							files = Directory.GetFiles(fxFilesPath, ext, SearchOption.TopDirectoryOnly).Where(xxx => !fdict.Contains(Path.GetFileName(xxx))).Concat(files).ToList();
						}
						var idxpath = Path.Combine(GcDataSearchPath.Default.GcFilesPath, "BuildingFiles.txt");
						// BuildingFiles.txt records the final list, sorted, one entry per line,
						// before the last build runs.
						File.WriteAllText(idxpath, string.Join(Environment.NewLine, files.OrderBy(xx=>xx)));
						if (files.Count > 0)
						{
							DoBuildIndexOfXmllFormat(w, 0, files.Count, null, null, null, help, files, null);
						}
					}
				}
			}

			// The count logged is the number of names gathered, not the number indexed
			// successfully.
			TempVars.AddFctLog($"所有[索引]数据:{files.Count}条,使用时间:");
			return help;


		}
		/// <summary>
		/// Static, so every build run shares this timer's state for its progress checks.
		/// </summary>
		static ElapsedMilliSecondsWatch _sw1 = new ElapsedMilliSecondsWatch();
		/// <summary>
		/// Indexes the given project names into helper in two parallel passes, each using at most
		/// the processor count minus three threads, but at least one. The first pass records
		/// whether each file is in OpenXml format, keyed by GcFilePath; the second calls InsertData
		/// for each file. A positive result adds the Id to builded when builded is given. Anything
		/// else adds the Id to unbulds, including exceptions, which are swallowed. gcfiles is
		/// enumerated once per pass, so each pass makes new GcDataSearchItem objects.
		/// </summary>
		static void DoBuildIndexOfXmllFormat(IWaitDialogChanger w,
			int startIdx, int countOfAllCount, string notbuildedFile,
			string buildedFile, HashSet<string> builded,
			GcDataSearchHelper helper,
			IEnumerable<string> gcfiles, IQdZjHashSet zjHashSet)
		{

			CancellationTokenSource cts = new CancellationTokenSource();
			ConcurrentDictionary<string, bool> filesFormats = new ConcurrentDictionary<string, bool>();
			object buildeffilelock = new object();
			// 已经建立索引的文件列表
			var unbulds = new List<string>();
			Parallel.ForEach(gcfiles.Select(ci => new GcDataSearchItem()
			{
				Id = ci,
				WriteTo = (fn, doc) =>
				{
					DocumentUtils.SaveDocument(fn, doc, DocumentFormat.OpenXml);
				}
			}), new ParallelOptions() { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 3) },
		 ci =>
		 {
			 try
			 {
				 // If reading the format throws, the file gets no entry. The filesFormats lookup
				 // in the second pass then throws inside its try, so that file counts as not
				 // built.
				 filesFormats.AddOrUpdate(ci.GcFilePath, _ =>
			   ci.GcFileFormat == DocumentFormat.OpenXml, (_, b1) => ci.GcFileFormat == DocumentFormat.OpenXml);
			 }
			 catch (Exception ex)
			 {
			 }
		 });

			// Collects, per directory key, the format of the first recorded file that maps to fp.
			// An entry matches when GcFilesPath joined with its key equals fp joined with its file
			// name. Example: key sub\a.gc with fp equal to GcFilesPath\sub gives the same path on
			// both sides, so sub maps to that file's flag.
			Dictionary<string, bool> isV2Format(string fp)
			{
				Dictionary<string, bool> dicts = new Dictionary<string, bool>();
				foreach (var z in filesFormats)
				{
					if (Path.Combine(GcDataSearchPath.Default.GcFilesPath, z.Key) != Path.Combine(fp, Path.GetFileName(z.Key)))
						continue;
					var dirPath = Path.GetDirectoryName(z.Key);
					if (!dicts.ContainsKey(dirPath))
					{
						dicts.Add(dirPath, z.Value);
					}
				}
				return dicts;
			}
			// 需要构建的数据取出来
			#region 构建索引
			Parallel.ForEach(gcfiles.Select(ci => new GcDataSearchItem()
			{
				Id = ci,
				WriteTo = (fn, doc) =>
				{
					DocumentUtils.SaveDocument(fn, doc, DocumentFormat.OpenXml);
				}
			}), new ParallelOptions() { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 3) }, ci =>
						{
							// Once cancellation is requested, every remaining item returns at
							// once.
							if (cts.IsCancellationRequested)
								return;

							var r = 0;
							try
							{
								r = helper.InsertData(null,
								  ci.第八步_取费模型,
								  ci.XmlPath,
								  ci.第八步_取费文档,
								  ci.Id,
								  ci.携带特征取费Info,
								  ci.第八步_取费文档.总价措施项费,
								  ci.第八步_取费模型.清单大类费.Select(xx => xx.清单大类费类型).Distinct().ToList()
								  , ci.FileSize, ci.LastWriteTime
								  , filesFormats[ci.GcFilePath]
								,isV2Format(Path.GetDirectoryName(ci.GcFilePath))
								);
							}
							catch (Exception ex)
							{
							}
							if (r > 0)
							{
								if (builded != null)
								{
									lock (builded)
									{
										builded.Add(ci.Id);
									}
								}
							}
							else
							{
								lock (unbulds)
								{
									unbulds.Add(ci.Id);
								}
							}
							// Progress text is refreshed only when _sw1.IsWaitSave(5) is true. The
							// lock waits up to 2500 ms and is released in finally only when it was
							// taken.
							if (_sw1.IsWaitSave(5))
							{
								bool lockTaken = false;
								try
								{
									cts.Token.ThrowIfCancellationRequested();
									Monitor.TryEnter(buildeffilelock, 2500, ref lockTaken);

									if (w != null)
									{
										w.WaitText = "导入所有数据文件(已完成:" + startIdx + "个/共" + countOfAllCount + "个)";
									}
								}
								catch (OperationCanceledException)
								{
									TempVars.AddFctLog("用户中断了导入所有数据文件的初始化。");
									cts.Cancel();
								}
								finally
								{
									if (cts.IsCancellationRequested)
									{
										// 解除阻塞!!!2017-6-2 14:44:36 
										_sw1.Reset();
									}
									if (lockTaken)
									{
										Monitor.Exit(buildeffilelock);
									}
								}
							}
						});
			#endregion
		}
		/// <summary>
		/// 构建搜索索引
		/// </summary>
		static void DoBuildIndexOfBinFormat(IWaitDialogChanger w,
			int startIdx, int countOfAllCount, string notbuildedFile,
			string buildedFile, HashSet<string> builded,
			GcDataSearchHelper helper,
			IEnumerable<string> gcfiles, IQdZjHashSet zjHashSet)
		{
			// Uses the same two-pass scheme as DoBuildIndexOfXmllFormat, with two differences: the
			// directory format passed to InsertData is a single nullable flag, and the cost passed
			// is 清单大类费用之和 instead of 总价措施项费.
			CancellationTokenSource cts = new CancellationTokenSource();			
			ConcurrentDictionary<string, bool> filesFormats = new ConcurrentDictionary<string, bool>();
			object buildeffilelock = new object();
			// 已经建立索引的文件列表
			var unbulds = new List<string>();
			Parallel.ForEach(gcfiles.Select(ci => new GcDataSearchItem()
			{
				Id = ci,
				WriteTo = (fn, doc) =>
				{
					DocumentUtils.SaveDocument(fn, doc, DocumentFormat.OpenXml);
				}
			}), new ParallelOptions() { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 3) },
		 ci =>
		 {
			 try
			 {
				 filesFormats.AddOrUpdate(ci.GcFilePath, _ =>
			   ci.GcFileFormat == DocumentFormat.OpenXml, (_, b1) => ci.GcFileFormat == DocumentFormat.OpenXml);
			 }
			 catch (Exception ex)
			 {
			 }
		 });

			#region 构建索引

			// Gives the flag of the first recorded file that maps to fp by the same path test as
			// above, or null when none matches. Dictionary enumeration order decides which entry
			// comes first.
			void isV2Format(string fp, out bool?ret)
			{
				ret = null;
				foreach (var z in filesFormats)
				{
					if (Path.Combine(GcDataSearchPath.Default.GcFilesPath, z.Key) != Path.Combine(fp, Path.GetFileName(z.Key)))
						continue;
					ret = z.Value;
					return;
				}
			}
			Parallel.ForEach(gcfiles.Select(ci => new GcDataSearchItem()
			{
				Id = ci,
				WriteTo = (fn, doc) =>
				{
					DocumentUtils.SaveDocument(fn, doc, DocumentFormat.OpenXml);
				}
			}), new ParallelOptions() { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 3) }, ci =>
			{
				if (cts.IsCancellationRequested)
					return;

				var r = 0;
				try
				{
					isV2Format(Path.GetDirectoryName(ci.GcFilePath), out bool?_m3);
					r = helper.InsertData(null,
					  ci.第八步_取费模型,
					  ci.XmlPath,
					  ci.第八步_取费文档,
					  ci.Id,
					  ci.携带特征取费Info,
					  ci.第八步_取费文档.清单大类费用之和,
					  ci.第八步_取费模型.清单大类费.Select(xx => xx.清单大类费类型).Distinct().ToList()
					  , ci.FileSize, ci.LastWriteTime
					  , filesFormats[ci.GcFilePath]
					  ,_m3
					  );
				}
				catch (Exception ex)
				{
				}
				if (r > 0)
				{
					if (builded != null)
					{
						lock (builded)
						{
							builded.Add(ci.Id);
						}
					}
				}
				else
				{
					lock (unbulds)
					{
						unbulds.Add(ci.Id);
					}
				}
				if (_sw1.IsWaitSave(5))
				{
					bool lockTaken = false;
					try
					{
						cts.Token.ThrowIfCancellationRequested();
						Monitor.TryEnter(buildeffilelock, 2500, ref lockTaken);

						if (w != null)
						{
							w.WaitText = "导入所有数据文件(已完成:" + startIdx + "个/共" + countOfAllCount + "个)";
						}
					}
					catch (OperationCanceledException)
					{
						TempVars.AddFctLog("用户中断了导入所有数据文件的初始化。");
						cts.Cancel();
					}
					finally
					{
						if (cts.IsCancellationRequested)
						{
							// 解除阻塞!!!2017-6-2 14:44:36 
							_sw1.Reset();
						}
						if (lockTaken)
						{
							Monitor.Exit(buildeffilelock);
						}
					}
				}
			});
			#endregion
		}
		/// <summary>
		/// 获取匹配模块
		/// </summary>
		/// <param name="dataSearchItem">数据模块</param>
		/// <returns>匹配模块</returns>
		GcDataSearchHelper GetSeachHelper(GcDataSearchItem dataSearchItem)
		{
			// GetGcFilePath throws for any Id that does not end in .gc. When the file is missing,
			// or the item is older than DbUtils.ItemLastWriteTime, the total helper is built or
			// fetched first, and its result is not used here.
			string path = GcDataSearchPath.Default.GetGcFilePath(dataSearchItem.Id);
			// 检查文档是否存在
			if (!File.Exists(path) || dataSearchItem.LastWriteTime < DbUtils.ItemLastWriteTime)
			{
				// 如果不存在，则建总索引文件
				GetMyDbSeachHelper();//如果是旧文件，则会重建所有总索引文件。
			}
			return GetSeachHelper(path);
		}
		/// <summary>
		/// 获取匹配模块
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		GcDataSearchHelper GetSeachHelper(string path)
		{
			// A file with no index folder for its hash falls back to the total helper. Otherwise
			// the helper is cached under GcFilesPath\hash.gcdb and built from the file's index
			// directory path on the first request.
			string hash = DbUtils.TryGetHashCodeOfFile(path);
			if (!Directory.Exists(Path.Combine(GcDataSearchPath.Default.IndexFilesPath, hash)))
			{
				return GetMyDbSeachHelper();
			}
			var idx = Path.Combine(GcDataSearchPath.Default.GcFilesPath, hash + ".gcdb");
			if (_cacheDict.TryGetValue(idx, out GcDataSearchHelper helper))
		    {
				return helper;
			}
			return _cacheDict[idx] = new GcDataSearchHelper(path.ToIndexDirectoryPath());
		}
		#endregion

		#region 公共方法

		#region 调用或使用索引导入数据(高级一点)
		/// <summary>
		/// 构建索引
		/// </summary>
		/// <param name="w">等待对话框</param>
		public void BuildIndex(IWaitDialogChanger w = null)
		{
		}
		#endregion

		#region 搜索范围匹配数据
		/// <summary>
		/// 搜索匹配数据
		/// </summary>
		/// <param name="qdbh">定额编号</param>
		/// <param name="tz">描述特征</param>
		/// <param name="qdmc">定额名称</param>
		/// <param name="qddw">定额单位</param>
		/// <param name="maxRet">最大搜索数量</param>
		/// <param name="isOrderByScore">是按分数排序？</param>
		/// <param name="isTestOrBuildIdx"></param>
		/// <returns>满足所有条件的结果集</returns>
		public IEnumerable<QdInfo> SearchData(string qdbh, string tz, string qdmc = null, string qddw = null, int maxRet = 20, bool isOrderByScore = true, bool isTestOrBuildIdx = true,
			bool exactSearch=false,IWaitDialogChanger w=null,bool isSearchMode=false)
		{
			// Each call builds a new helper through GetAllSeachHelper and does not use _cacheDict,
			// so gathering and indexing are paid on every search.
			var _m = GetAllSeachHelper(isTestOrBuildIdx,w);

			// A null feature text becomes a single space unless exactSearch is set; with
			// exactSearch, null is passed through.
			if (tz == null && exactSearch == false)
			{
				tz = " ";
			}
			       // hashset 效率很差的！下面选择数据，加个Take(maxRet);
			       var _xx = _m.GetData(null, qdbh, tz, qdmc, qddw).Take(maxRet);
			// Take runs before the sort, so the first maxRet groups in the helper's order are kept
			// and then sorted by Score.
			if (isOrderByScore)
			{
				_xx = _xx.OrderByDescending(x => x.Score);
			}
			// Without a wait dialog, default parallel options are used.
			var parallelOptions = w?.ParallelOptions ?? new ParallelOptions();
			int i = 0;
			if (isSearchMode)
			{
				// In search mode each group keeps at most maxRet items by RatedScore, and those
				// are then reordered by FoundScore. Progress is reported every 100 groups here and
				// every 1000 in the other branch.
				Parallel.ForEach(_xx, parallelOptions, x =>
				{
				x.QdInfos = x.QdInfos.OrderByDescending(xx=>xx.RatedScore).Take(maxRet);
				x.QdInfos = x.QdInfos.OrderByDescending(xx=>xx.FoundScore).Take(maxRet);
				if (++i % 100 == 0)
				{
					w?.InvokeWaitText(i);
				}
				// Each group adds one statistics row built from its first item; an empty group
				// gives null fields.
				TempVars.AddCurrentDgStatisticsItem(x.QdInfos.FirstOrDefault()?.QqCode,
						 x.QdInfos.FirstOrDefault()?.QdCode,
						 x.QdInfos.FirstOrDefault()?.QdName,
						 x.QdDes, x.QdInfos.FirstOrDefault()?.ProcutType);
				 });
			}
			else
			{
				// 事实证明，这样法子搜索，也涉及到search,
				Parallel.ForEach(_xx, parallelOptions, x =>
				{
					if (++i % 1000 == 0)
					{
						w?.InvokeWaitText(i);
					}

					TempVars.AddCurrentDgStatisticsItem(x.QdInfos.FirstOrDefault()?.QqCode,
						 x.QdInfos.FirstOrDefault()?.QdCode,
						 x.QdInfos.FirstOrDefault()?.QdName,
						 x.QdDes, x.QdInfos.FirstOrDefault()?.ProcutType);
				});
			}
			// The result is lazy and is computed only when the caller enumerates it.
			var r = _xx.SelectMany(x=>x.QdInfos);
			if (isOrderByScore)
			{			
				// LINQ sorts are stable, and each OrderByDescending re-sorts the whole sequence.
				// The final order is therefore by CldScore, with ties ordered by Cl数量Score and
				// then by Score.
				r = r.OrderByDescending(x => x.Score).OrderByDescending(x=>x.Cl数量Score).OrderByDescending(x => x.CldScore);
			}
			else
			{
				r = r.OrderByDescending(x => x.Score);
			}
			return r;
		}
		public IEnumerable<QdInfo> SearchDataByNewProject(string qdbh, string tz,string path)
		{
			// path must be a .gc name. It is resolved under GcFilesPath and looked up through the
			// hash-keyed cache.
			var _m = GetSeachHelper(GcDataSearchPath.Default.GetGcFilePath(path));
		   var _xx = _m.GetData(null, qdbh, tz) ;
			var r = _xx.SelectMany(x => x.QdInfos);
			r = r.OrderByDescending(x => x.Score);
			return r;
		}
		#endregion

		#region 调用或使用数据 && 导出数据
		/// <summary>
		/// 调用数据
		/// </summary>
		/// <param name="xminfo">被调用到的数据</param>
		/// <param name="param">调用数据参数</param>
		public void DoInvokeData(IXmInfo xminfo, InovkeDataParams param)
		{
			// The delegate is called directly, so it must be set before this call or a
			// NullReferenceException follows. The same holds for DoShowList and DoNextQd.
			OnInvokeData(xminfo, param);

		}
		#endregion

		#region 当匹配到多个数据时，显示出多数据对话选择框，选中数据后手动执行事件
		/// <summary>
		/// 触发：当搜到多个数据时
		/// </summary>
		/// <param name="xminfos">搜到的数据</param>
		public void DoShowList(IEnumerable<IXmInfo> xminfos)
		{
			OnShowList(xminfos);

		}
		#endregion

		#region 下一定额
		/// <summary>
		/// 下一定额
		/// </summary>
		public void DoNextQd()
		{
			OnNextQdAction();
		}
		#endregion
		#endregion

		public delegate void InovkeDataAction(IXmInfo xmInfo, InovkeDataParams param);
		public delegate void NextQdAction();
		public delegate void ShowListAction(IEnumerable<IXmInfo> xmInfos);
		public delegate void UnLockDyDeAction();
		/// <summary>
		/// Drops the helpers and file hashes kept from earlier searches, so the next search reads the history again.
		/// </summary>
		public void Reset()
		{
			// Both caches are static, so this clears them for every instance, including Defalut.
			_cacheDict.Clear();
			_cacheHaCodeDict.Clear();
		}
	}
}
