using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using RaldaZa.Option;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 计价项目专用类
    /// 2017年6月5日 14:14:44
    /// </summary>
    public class ZjXm:Base
    {
        public string Bh { get; set; }

        public string Mc { get; set; }

        public string Dw { get; set; }

        /// <summary>
        /// 编码 as the bill file writes it.
        /// </summary>
        public string Bm { get; set; }

        /// <summary>
        /// 数量.
        /// </summary>
        public double Sl { get; set; }

        /// <summary>
        /// Position among the entries of its item, from 0.
        /// </summary>
        public int Idx { get; set; }
    }

    /// <summary>
    /// 项目工程量清单查询引擎
    /// 首先全局加载已知的路径下面工程量清单成全局查询对象（其中全局加载包含两种：从工程量清单加载和从缓存文件直接加载）
    /// 然后提供给项目引擎查询
    /// </summary>
    public static class GcFindEngine
    {
        private static LocalGcFindEngine _local;
        /// <summary>
        /// The first read builds the engine and loads the cache file named by
        /// GlobalSetting.HasHlCacheXml. Every query below goes through this property, so the first
        /// query also triggers that load.
        /// </summary>
        internal static LocalGcFindEngine Local
        {
            get
            {
                if (_local == null)
                {
                    _local = new LocalGcFindEngine();
                    // Load does nothing when the file is missing, so a first run starts with empty
                    // group collections.
                    GlobalSetting.JjGcCache.Load(GlobalSetting.HasHlCacheXml);
                }
                return _local;
            }
        }

        /// <summary>
        /// Set to NotReady when a scan starts and to Ready when that scan's top-level tasks have
        /// finished.
        /// </summary>
        private static GcFindEngineState s_state;

        /// <summary>
        /// 获取或设置当前引擎的状态
        /// </summary>
        public static GcFindEngineState State
        {
            get
            {
                return s_state;
            }
            set
            {
                s_state = value;
            }
        }

        /// <summary>
        /// 加载已知的计价工程量清单
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<string> GetDefaultGcFilePaths()
        {
            //获取所有需要检查的工程量清单
            var list = new List<string>();
            // Null or blank entries are allowed here; the scan skips them before starting any
            // task.
            list.Add(GlobalSetting.XY_HL_FLZ_Xml);
            list.AddRange(GlobalSetting.HasHlFlzXmls);//已经缓存过的文件
            // If this sample file is absent, the existence check in the per-path scan ignores it.
            list.Add(AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar.ToString() + "工程量清单（示例市园林绿化景观工程）.xml");

            return list;
        }

        /// <summary>
        /// 获取项目级建安费
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ZjFaGroup> GetZjFaGroup()
        {
            return Local.GetZjFaGroup();
        }

        /// <summary>
        /// 获取项目级建安费
        /// </summary>
        /// <param name="bm">编码</param>
        /// <returns></returns>
        public static ZjFaGroup GetZjFaGroup(string bm)
        {
            return Local.GetZjFaGroup(bm);
        }

        /// <summary>
        /// 获取单价分组
        /// </summary>
        /// <param name="bm"></param>
        /// <param name="tzhash"></param>
        /// <returns></returns>
        public static DeGroup GetDeGroup(string bm, int tzhash)
        {
            return Local.GetDeGroup(bm, tzhash);
        }

        /// <summary>
        /// 获取单价分组
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static List<DeGroup> GetDeGroup(string bm)
        {
            return Local.GetDeGroup(bm);
        }

        /// <summary>
        /// 获取单价分组
        /// </summary>
        /// <param name="zjFaGroup"></param>
        /// <returns></returns>
        public static List<DeGroup> GetDeGroup(ZjFaGroup zjFaGroup)
        {
            return Local.GetDeGroup(zjFaGroup);
        }

        /// <summary>
        /// 获取投资分组
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static IEnumerable<TzGroup> GetTzGroup(string bm)
        {
            return Local.GetTzGroup(bm);
        }

        /// <summary>
        /// 开启异步查询
        /// </summary>
        /// <param name="processFileAction">处理每个文件的委托</param>
        public static void StartAnsyCheck(Action<string> processFileAction)
        {
            StartAnsyCheck(GetDefaultGcFilePaths() ,processFileAction);
        }

        /// <summary>
        /// 开启异步查询
        /// </summary>
        /// <param name="paths">制定要检查的路径</param>
        /// <param name="processFileAction">处理每个文件的委托</param>
        public static void StartAnsyCheck(IEnumerable<string> paths,Action<string> processFileAction)
        {
            //获取所有需要检查的工程量清单
            var tasks = new List<Task>();
            // Set before any task starts, so a caller polling State never sees Ready left over
            // from an earlier scan.
            s_state = GcFindEngineState.NotReady;
            paths.ToList().ForEach(path1 => {
                if (String.IsNullOrWhiteSpace(path1))
                {
                    return;
                }

                // Each top-level path gets its own task, so separate folders are scanned
                // concurrently.
                var t = Task.Factory.StartNew(()=> {
                    StartAnsyCheck(path1,processFileAction);
                });

                tasks.Add(t);
                
            });

            //等待循环检查结束
            Task.Factory.StartNew(()=> {
                // Only the top-level tasks are awaited. Subfolder tasks started deeper in the scan
                // are attached to their parent tasks, so a top-level task completes only after its
                // nested folders are processed. If any awaited task throws, WaitAll throws and Ready is never set.
                Task.WaitAll(tasks.ToArray());
                
                //至此就可以说引擎的初始化工作完毕，引擎已经就绪
                s_state = GcFindEngineState.Ready;

            });
        }

        /// <summary>
        /// 开启异步查询
        /// </summary>
        /// <param name="path">制定要检查的路径</param>
        /// <param name="processFileAction">处理每个文件的委托</param>
        private static void StartAnsyCheck(string path, Action<string> processFileAction)
        {
            // Paths that are neither a file nor a folder are ignored without an error.
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                return;
            }

            //区分文件和目录
            FileAttributes attr = File.GetAttributes(path);
            // Separators are trimmed at both ends, e.g. "D:\qd\a.xml\" becomes "D:\qd\a.xml". The
            // extension check and processFileAction therefore never get a trailing separator.
            var dotptah = path.Trim(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });//规范路径
            var chars = new char[] { '.' };
            // Dot, spaces and case are removed, e.g. ".XML " gives "xml".
            var ext = Path.GetExtension(dotptah).Trim().TrimStart(chars).Trim().ToLower();
            var isProcessFile = (ext == "xml" || ext == "xmcx" || ext == "xmc" || ext == "zxc" || ext == "zxcx");//预先处理的文件格式

            // A folder is passed to processFileAction itself before any of its files.
            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
            {
                //path is a directory
                processFileAction(dotptah);
                // Only direct children are listed. Each subfolder is scanned by a separate task.
                var subpaths = Directory.GetFileSystemEntries(dotptah);//获取下面子路径，依次检查文件
                var loopPath = new Action<string>(p => {
                    FileAttributes attr1 = File.GetAttributes(p);
                    var path1 = p.Trim(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });//规范路径
                    var chars1 = new char[] { '.' };
                    var ext1 = Path.GetExtension(path1).Trim().TrimStart(chars1).Trim().ToLower();
                    var isProcessFile1 = (ext1 == "xml" || ext1 == "xmcx" || ext1 == "xmc" || ext1 == "zxc" || ext1 == "zxcx");//预先处理的文件格式
                    // Files with other extensions are skipped without a callback.
                    if ((attr1 & FileAttributes.Directory) != FileAttributes.Directory && isProcessFile1)
                    {
                        //p is a file path
                        //延时处理，减少并发写入文件的机率
                        Thread.Sleep(100);
                        processFileAction(path1);
                    }
                    else if((attr1 & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        //p is a directory
                        Task.Factory.StartNew(() =>
                        {
                            StartAnsyCheck(p, processFileAction);
                        }, TaskCreationOptions.AttachedToParent);
                    }
                });

                // Entries of one folder run one after another on this task, each file after a 100
                // ms pause. A folder with 50 matching files therefore takes at least 5 s.
                subpaths.ToList().ForEach(s =>
                {
                    loopPath(s);
                });
            }
            else if(isProcessFile)
            {
                //path is a file path
                processFileAction(dotptah);
            }

        }

    }
}
