/*
 * Keeps one shared list of GcSpecialty entries, built on first use, and answers lookups on it:
 * which specialty owns a ration name, and that specialty's extension, stored directory, image,
 * code or display name. Every lookup except GetRations goes through GetSpecialty. GetSpecialty
 * fills the list from two fixed entries or from ExtraSetting.Instance.OtherSpecialtyList,
 * depending on ExtraSetting.ExtraAPP. Each lookup scans the list in order and takes the first
 * match, so if two specialties share a ration name, extension or directory, the earlier one wins.
 * GetRations filters the separate _gcRation list of GcRation rows instead.
 */
using RaldaZa.QD2013.Calridex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 专业与费用类型：本费用配置多个专业，根据名称查询，配套输出有广材器具、安材计价。
    /// </summary>
    public static class GcSpecialtyConfig
    {
        public static List<GcSpecialty> GetSpecialty()
        {
            // The empty list is the only sign that loading has not happened yet. If LoadData adds
            // nothing (no configured specialty has a non-blank ExtraSpecialtyGcCode), it runs
            // again on every later call.
            if (_gcSpecialty.Count == 0) LoadData();
            return _gcSpecialty;
        }

        /// <summary>
        /// Filled only by LoadData and shared by every caller for the life of the process; the same
        /// list object is handed out by GetSpecialty, so changes made by callers are seen by all
        /// lookups.
        /// </summary>
        private static readonly List<GcSpecialty> _gcSpecialty;
        /// <summary>
        /// Read only by GetRations, which does not go through GetSpecialty or LoadData.
        /// </summary>
        private static readonly List<GcRation> _gcRation;

        static GcSpecialtyConfig()
        {
            _gcSpecialty = new List<GcSpecialty>();
            _gcRation = new List<GcRation>();
        }

        #region 加载配置文件与数据处理

        /// <summary>
        /// 加载数据,数据都是公共的
        /// </summary>
        private static void LoadData()
        {
            // The two branches are exclusive: under 广材计价 only the two built-in specialties are
            // used, and any entries in OtherSpecialtyList are ignored.
            if (ExtraSetting.ExtraAPP == ExtraAPP.广材计价)
            {
                _gcSpecialty.Add(new GcSpecialty()
                {
                    Name = "安装工程_广材",
                    Ration = new[] {
                        "广东省2018安装工程综合定额",
                        "广材暖通空调电气及智能化工程",
                        "广材工业管道工程",
                        "广材消防工程",
                        "广材给排水工程"
                    },
                    Ext = "安gcfj",
                    StoredDir = "广材器具",
                    ImageSrc = "set18.png",
                    Code = "03-A"
                });

                _gcSpecialty.Add(new GcSpecialty()
                {
                    Name = "市政工程_广材",
                    Ration = new[] { "广东省市政工程综合定额" },
                    Ext = "安gcfj",
                    StoredDir = "广材器具",
                    ImageSrc = "set25.png",
                    Code="04"
                });
            }
            else
            {
                // The entries from ExtraSetting are changed in place and added as they are, so the
                // Ration and ImageSrc set below also show on the objects held by ExtraSetting.
                foreach (var specialty in ExtraSetting.Instance.OtherSpecialtyList)
                {
                    if (!string.IsNullOrWhiteSpace(specialty.ExtraSpecialtyGcCode))
                    {
                        // Replaces any existing Ration with a one-element array, so a configured
                        // specialty matches exactly one ration name.
                        specialty.Ration = new[] { specialty.ExtraSpecialtyGcRation };
                        // The icon name comes from ExtBhdm; for example, ExtBhdm "25" gives
                        // "set25.png".
                        specialty.ImageSrc = "set" + specialty.ExtBhdm + ".png";
                        _gcSpecialty.Add(specialty);
                    }
                }
            }
        }

        /// <summary>
        /// 获取默认扩展名-定额，如果有空返回null!
        /// </summary>
        public static string GetDefaultExt()
        {
            // Uses the Ext of the first specialty in list order; gives null when the list is
            // empty.
            return GetSpecialty().Select(p => p.Ext).FirstOrDefault();
        }

        /// <summary>
        /// 根据定额名称判断是否在广材专业定额中
        /// </summary>
        public static bool ContainRation(string ration)
        {
            // Ration names match by exact, case-sensitive equality; there is no trimming or
            // partial match.
            return GetSpecialty().Any(x => x.Ration.Any(p => p == ration));
        }

        /// <summary>
        /// 根据定额名称获取扩展名,定额入副本时用 | 文件名包含安沉分析用 | (电梯,园林,资源交易)材料匹配时用 | 
        /// </summary>
        public static string GetRationExt(string ration, string defExt = "")
        {
            // The ?? also applies when the matching specialty's Ext is null, not only when no
            // specialty matches.
            return GetSpecialty().Where(x => x.Ration.Any(p => p == ration)).Select(p => p.Ext).FirstOrDefault() ?? defExt;
        }

        /// <summary>
        /// 根据扩展名获取专业,广材分析管理用
        /// </summary>
        public static string GetSpecialtyByExt(string ext)
        {
            return GetSpecialty().Where(x => x.Ext == ext).Select(p => p.Name).FirstOrDefault();
        }

        /// <summary>
        /// 依据存储目录查询相应专业定额扩展名,电梯/园林/资源/安材广材匹配材料使用,器具路径存在时用 | 器具存储目录对应定额扩展名
        /// </summary>
        public static string GetRationExtByStoredDir(string dir)
        {
            // Takes the first ration of the first specialty whose StoredDir equals dir, then
            // resolves that ration again through GetRationExt. If an earlier specialty also lists
            // that ration, its Ext is returned. Gives null when no directory matches or when the
            // matching specialty has no rations.
            return GetSpecialty().Where(x => x.StoredDir == dir).Select(p => p.Ration.Select(i => GetRationExt(i)).FirstOrDefault()).FirstOrDefault();
        }

        public static string GetImageSrcByExt(string ext)
        {
            return GetSpecialty().Where(x => x.Ext == ext).Select(p => p.ImageSrc).FirstOrDefault();
        }

        public static IEnumerable<string> GetImageList()
        {
            // Returns a new list each time, so the result stays the same if the specialty list
            // changes later.
            return GetSpecialty().Select(p => p.ImageSrc).ToList();
        }


        /// <summary>
        /// 依据扩展名查询广材器具文件的规范命名
        /// </summary>
        public static string GetStoredDirByExt(string ext)
        {
            return GetSpecialty().Where(x => x.Ext == ext).Select(p => p.StoredDir).FirstOrDefault();
        }

        //依据定额名称查询广材器具文件的规范命名
        public static string GetStoredDirByRation(string ration)
        {
            return GetSpecialty().Where(x => x.Ration.Any(p => p == ration)).Select(p => p.StoredDir).FirstOrDefault();
        }

        /// <summary>
        /// 路径存在于专业器具存储路径中
        /// </summary>
        public static bool HaveStoredDir(string path)
        {
            // A null or blank path returns false before any specialty is checked.
            if (string.IsNullOrWhiteSpace(path)) return false;
            // Suffix match, unlike IsSysFolder: any path ending in a specialty's StoredDir counts,
            // for example "…\广材器具" or just "广材器具".
            return GetSpecialty().Any(x => path.EndsWith(x.StoredDir));
        }

        /// <summary>
        /// 根据器具存储目录查询专业
        /// </summary>
        public static string GetSpecialtyNameByStoredDir(string dir)
        {
            return GetSpecialty().Where(x => x.StoredDir == dir).Select(p => p.Name).FirstOrDefault();
        }

        /// <summary>
        /// 根据定额名称获取专业名称,获取指定定额对应的专业名称
        /// </summary>
        /// <param name="ration">需要查询的定额名称</param>
        /// <param name="defRation">默认名称</param>
        public static string GetSpecialtyName(string ration, string defRation = "")
        {
            return GetSpecialty().Where(x => x.Ration.Any(p => p == ration)).Select(p => p.Name).FirstOrDefault() ?? defRation;
        }

        /// <summary>
        /// 广材定额名称+定额编码
        /// </summary>
        /// <param name="defRation">默认为安材定额，加上前缀</param>
        public static string GetSpecialtyNamePlus(string ration, string defRation= "")
        {
            // For an unknown ration, GetCode returns "", so no "/" is added.
            string code = GetCode(ration);
            if (!string.IsNullOrWhiteSpace(code))
            {
                code += "/";
            }
            // Under 广材计价, "广东省市政工程综合定额" gives "04/市政工程_广材". An unknown ration gives AppCpName +
            // "_" + defRation with no code prefix, because + binds tighter than ??.
            return code + (GetSpecialty().Where(x => x.Ration.Any(p => p == ration)).Select(p => p.Name).FirstOrDefault() ?? ExtraSetting.Instance.AppCpName + "_" + defRation);
        }

        public static string GetCode(string ration, string defcode = "")
        {
            // Returns defcode both when no specialty lists the ration and when the match has a
            // null Code.
            return GetSpecialty().Where(x => x.Ration.Any(p => p == ration)).Select(p => p.Code).FirstOrDefault() ?? defcode;
        }


        /// <summary>
        /// 路径是广材器具存储文件夹
        /// </summary>
        public static bool IsSysFolder(string path)
        {
            // Exact equality only; a full path ending in the folder name returns false here, while
            // HaveStoredDir returns true for it.
            return GetSpecialty().Any(x => x.StoredDir == path);
        }

        /// <summary>
        /// 获取定额
        /// </summary>
        /// <param name="isOnlyVisiable">是否只返回可见定额</param>
        /// <param name="zyName">专业名称</param>
        /// <param name="getGs">是否获取广材定额</param>
        public static IEnumerable<string> GetRations(bool isOnlyVisiable, string zyName = null, bool getGs = false)
        {
            // A blank zyName means no specialty filter; otherwise Specialty must equal zyName
            // exactly.
            if (string.IsNullOrWhiteSpace(zyName))
            {
                // Rows marked IsGs are included only when getGs is true. When isOnlyVisiable is
                // true, rows that are not Visible are dropped. Otherwise every row passes.
                return _gcRation.Where(p => (p.IsGs ? getGs : true) && (!isOnlyVisiable || p.Visible)).Select(p => p.Name);
            }
            else
            {
                return _gcRation.Where(p => p.Specialty == zyName && (p.IsGs ? getGs : true) && (!isOnlyVisiable || p.Visible)).Select(p => p.Name);
            }
        }

        public static string[] GetAllGcExts()
        {
            // Flattens all rations, maps each to the Ext of its first owning specialty, and drops
            // blanks and duplicates before sorting. Under 广材计价, both built-in specialties use
            // "安gcfj", so the result has that one element.
            return GetSpecialty().SelectMany(p => p.Ration).Select(p => GetRationExt(p)).Where(p => !string.IsNullOrWhiteSpace(p)).Distinct().OrderBy(p => p).ToArray();
        }

        #endregion
    }

    /// <summary>
    /// A plain data holder for one specialty. It is also the element type read from
    /// ExtraSetting.Instance.OtherSpecialtyList.
    /// </summary>
    public class GcSpecialty : IComparable<GcSpecialty>
    {
        private string name;
        private string[] ration;
        private string ext;
        private string storedDir;
        private bool visible;
        private int sort;
        private string imageSrc;
        private string _code;

        //依据专业显示
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        //广材定额名称
        public string[] Ration
        {
            get
            {
                return ration;
            }
            set
            {
                ration = value;
            }
        }

        //专业的扩展名前缀
        public string Ext
        {
            get
            {
                return ext;
            }
            set
            {
                ext = value;
            }
        }

        //器具存放名称
        public string StoredDir
        {
            get
            {
                return storedDir;
            }
            set
            {
                storedDir = value;
            }
        }

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort
        {
            get
            {
                return sort;
            }
            set
            {
                sort = value;
            }
        }

        /// <summary>
        /// 专业相应的图标地址
        /// </summary>
        public string ImageSrc
        {
            get
            {
                return imageSrc;
            }
            set
            {
                imageSrc = value;
            }
        }

        /// <summary>
        /// 专业编码
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// Orders by Name alone with string.Compare; Sort, Code and the other fields play no part.
        /// </summary>
        public int CompareTo(GcSpecialty other)
        {
            return string.Compare(this.name, other.name);
        }
    }

    public class GcRation
    {
        private string name;
        private string specialty;
        private string imageSrc;
        private bool visible;
        private string ext;
        private bool isGs;

        // 广材定额名称
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        //专业名称
        public string Specialty
        {
            get
            {
                return specialty;
            }
            set
            {
                specialty = value;
            }
        }

        //专业相应的图标地址
        public string ImageSrc
        {
            get
            {
                return imageSrc;
            }
            set
            {
                imageSrc = value;
            }
        }

        //是否可见
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }
        public string Ext
        {
            get
            {
                return ext;
            }
            set
            {
                ext = value;
            }
        }
        public bool IsGs
        {
            get
            {
                return isGs;
            }
            set
            {
                isGs = value;
            }
        }
    }

}
