/*
 * Keeps per-user defaults in two forms. The first is a name-keyed table of GcTzConfigItem entries.
 * Reading Items for the first time loads it from the base DLL path plus "_DefaultApp", and each
 * item's order list comes from a sibling "_Order" store. SaveDefaultValue writes the table and the
 * order lists back to those same places. FindOrCreateItem and the named item properties all go
 * through Items, so the table is loaded before any lookup and unknown names are added to it. The
 * other properties are typed views over single entries reached through Get and Set on IniSection,
 * storing flags as "1"/"0" and numbers as text.
 */
using CxXxjDbLibrary;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 默认配置定义缓存
    /// </summary>
    public static partial class DefaultUserConfigUtils
    {
        /// <summary>
        /// Name-to-item table. It is filled by reference in LoadData and stays unset until the
        /// first read of Items.
        /// </summary>
        private static Dictionary<string, GcTzConfigItem> _items;
        /// <summary>
        /// Set before LoadData runs, so the table is loaded at most once per process, even if that
        /// load throws.
        /// </summary>
        private static bool _loaded;

        /// <summary>
        /// Lazy entry point for the table; every other member that touches _items reaches it
        /// through this getter first.
        /// </summary>
        public static Dictionary<string, GcTzConfigItem> Items
        {
            get
            {
                if (!_loaded)
                {
                    _loaded = true;
                    LoadData(XxjCommon.GetBaseDllPath(), true);
                }
                return _items;
            }
        }

        /// <summary>
        /// Reads the serialized table from the "_DefaultApp" store, then fills in each item's
        /// OrderList. The isSys argument is not read here.
        /// </summary>
        private static void LoadData(string path, bool isSys)
        {
            path += "_DefaultApp";//应用程序默认配置
            var val = CxXxjIniUtils.GetValue(path, "ConfigData");
            // LoadKeyValueCache receives _items by reference, so it decides what table object
            // _items holds after loading.
            CxXxjIniUtils.LoadKeyValueCache(val, ref _items);
            foreach (var item in _items)
            {
                // Order lists live in a separate "_DefaultApp_Order" store keyed by item Name
                // rather than by dictionary key.
                item.Value.OrderList = CxXxjIniUtils.GetValue(path + "_Order", item.Value.Name);
            }
        }

        /// <summary>
        /// Mirror of LoadData: writes to the same two stores and keys, so the data written here is
        /// what the next load reads back.
        /// </summary>
        public static void SaveDefaultValue()
        {
            string path = XxjCommon.GetBaseDllPath() + "_DefaultApp";
            // Reading Items here forces a load first, which guarantees _items is filled before the
            // loop below uses the field directly.
            string content = CxXxjIniUtils.ConvertKeyValueString(Items);
            CxXxjIniUtils.WriteValue(path, "ConfigData", content);

            path = path + "_Order";
            foreach (var item in _items)
            {
                // A null OrderList is written as an empty string, so every item gets an entry in
                // the order store.
                CxXxjIniUtils.WriteValue(path, item.Value.Name, item.Value.OrderList ?? string.Empty);
            }
        }

        /// <summary>
        /// Returns the stored item for name. If there is none, it adds a new item with only Name
        /// set, so the next SaveDefaultValue persists it.
        /// </summary>
        private static GcTzConfigItem FindOrCreateItem(string name)
        {
            GcTzConfigItem item = null;
            // Items is used rather than _items so the table is loaded before the lookup, and
            // _items is non-null for the Add below.
            if (!Items.TryGetValue(name, out item))
            {
                item = new GcTzConfigItem() { Name = name };
                _items.Add(name, item);
            }
            return item;
        }

        /// <summary>
        /// Each of these accessors returns the item under its own fixed key. Reading one that the
        /// loaded data lacks adds an empty entry to the table.
        /// </summary>
        public static GcTzConfigItem Jjms { get { return FindOrCreateItem("Jjms"); } }
        public static GcTzConfigItem Gclx { get { return FindOrCreateItem("Gclx"); } }
        public static GcTzConfigItem Bzlx { get { return FindOrCreateItem("Bzlx"); } }
        public static GcTzConfigItem Dek { get { return FindOrCreateItem("Dek"); } }
        public static GcTzConfigItem Qdk { get { return FindOrCreateItem("Qdk"); } }
        public static GcTzConfigItem Zy { get { return FindOrCreateItem("Zy"); } }
        public static GcTzConfigItem City { get { return FindOrCreateItem("City"); } }
        public static GcTzConfigItem County { get { return FindOrCreateItem("County"); } }
        public static GcTzConfigItem Path { get { return FindOrCreateItem("Path"); } }

        /// <summary>
        /// 最后选择的目录
        /// </summary>
        public static string LastSelectDir
        {
            // This string setting and the other plain string ones below pass values through Get
            // and Set on IniSection unchanged, each with its own IniKeys entry.
            get
            {
                return Get(IniSection, IniKeys.LastSelectDir);
            }

            set
            {
                Set(IniSection, IniKeys.LastSelectDir, value);
            }
        }

        /// <summary>
        /// 某目录下最后选择的专业
        /// </summary>
        public static string LastSelectZy
        {
            get
            {
                return Get(IniSection, IniKeys.LastSectZy);
            }

            set
            {
                Set(IniSection, IniKeys.LastSectZy, value);
            }
        }

        /// <summary>
        /// 最后选择的工程文件
        /// </summary>
        public static string LastSelectGcFile
        {
            get
            {
                return Get(IniSection, IniKeys.LastSelectGcFile);
            }

            set
            {
                Set(IniSection, IniKeys.LastSelectGcFile, value);
            }
        }

        /// <summary>
        /// GclSettingForm_Tz_ClosedGroup
        /// </summary>
        public static string GcTzGroup
        {
            get
            {
                return Get(IniSection, IniKeys.GcTzGroup);
            }
            set
            {
                Set(IniSection, IniKeys.GcTzGroup, value);
            }
        }

        /// <summary>
        ///工程列表展示模式
        /// </summary>
        public static string GcListViewMode
        {
            get
            {
                return Get(IniSection, IniKeys.GcListViewMode);
            }
            set
            {
                Set(IniSection, IniKeys.GcListViewMode, value);
            }
        }

        public static int futureDate
        {
            get
            {
                int futureDate;
                // A missing or non-numeric entry leaves futureDate at 0, so the getter returns 0
                // rather than throwing.
                int.TryParse(Get(IniSection, IniKeys.futureDate), out futureDate);
                return futureDate;
            }
            set
            {
                // Stored as the integer's text, which the getter parses back.
                Set(IniSection, IniKeys.futureDate, value.ToString());
            }
        }
        /// <summary>
        /// 工程调整Tree模式
        /// </summary>
        public static bool GcTzGroupModel
        {
            get
            {
                // Flags are stored as "1" or "0". Only the exact text "1" reads as true, so any
                // other or absent value reads as false.
                return Get(IniSection, IniKeys.GcTzGroupModel) == "1";
            }
            set
            {
                // Writes "0" for false rather than clearing the entry, which the getter also reads
                // as false.
                Set(IniSection, IniKeys.GcTzGroupModel, value ? "1" : "0");
            }
        }


        /// <summary>
        /// 工程调整排序模式
        /// </summary>
        public static string GcSortName
        {
            get
            {
                return Get(IniSection, IniKeys.GcSortName);
            }
            set
            {
                Set(IniSection, IniKeys.GcSortName, value);
            }
        }


        public static string HsLogsDisplay
        {
            get
            {
                return Get(IniSection, IniKeys.HsLogsDisplay);
            }
            set
            {
                Set(IniSection, IniKeys.HsLogsDisplay, value);
            }
        }

        /// <summary>
        /// 替换目录建立排序模式
        /// </summary>
        public static bool GcTzSortModel
        {
            get
            {
                // Same "1"/"0" flag encoding as GcTzGroupModel.
                return Get(IniSection, IniKeys.GcTzSortModel) == "1";
            }
            set
            {
                Set(IniSection, IniKeys.GcTzSortModel, value ? "1" : "0");
            }
        }


        /// <summary>
        /// 替换目录上次选择的专业模型
        /// </summary>
        public static string GcTzLastBzlb
        {
            get
            {
                return Get(IniSection, IniKeys.GcTzLastBzlb);
            }
            set
            {
                Set(IniSection, IniKeys.GcTzLastBzlb, value);
            }
        }

        /// <summary>
        /// 石家庄工程目录选择状态
        /// </summary>
        public static bool GcCatalogViewCheck
        {
            get
            {
                return Get(IniSection, IniKeys.GcCatalogViewCheck) == "1";
            }
            set
            {
                Set(IniSection, IniKeys.GcCatalogViewCheck, value ? "1" : "0");
            }
        }

        /// <summary>
        /// 招标控制价报表选择
        /// </summary>
        public static bool IscbTbbjReportCheck
        {
            get
            {
                return Get(IniSection, IniKeys.IscbTbbjReportCheck) == "1";
            }
            set
            {
                Set(IniSection, IniKeys.IscbTbbjReportCheck, value ? "1" : "0");
            }
        }

        /// <summary>
        /// 招标控制价报表选择Pdf
        /// </summary>
        public static bool IscbTbbjReportPdfCheck
        {
            get
            {
                return Get(IniSection, IniKeys.IscbTbbjReportPdfCheck) == "1";
            }
            set
            {
                Set(IniSection, IniKeys.IscbTbbjReportPdfCheck, value ? "1" : "0");
            }
        }
        /// <summary>
        /// 招标控制价报表封皮
        /// </summary>
        public static bool IscbZbkzjReportCheck
        {
            get
            {
                return Get(IniSection, IniKeys.IscbZbkzjReportCheck) == "1";
            }
            set
            {
                Set(IniSection, IniKeys.IscbZbkzjReportCheck, value ? "1" : "0");
            }
        }
        /// <summary>
        /// 招标控制价报表封皮2
        /// </summary>
        public static bool IscbZbqdReportCheck
        {
            get
            {
                return Get(IniSection, IniKeys.IscbZbqdReportCheck) == "1";
            }
            set
            {
                Set(IniSection, IniKeys.IscbZbqdReportCheck, value ? "1" : "0");
            }
        }

        /// <summary>
        /// 专业
        /// </summary>
        public static string LastSelectedBclb
        {
            get
            {
                return Get(IniSection, IniKeys.LastSelectedBclb);
            }
            set
            {
                Set(IniSection, IniKeys.LastSelectedBclb, value);
            }
        }

        /// <summary>
        /// 石家庄工程文件 显示调整
        /// </summary>
        public static bool ZbGsItemIsFilter
        {
            get
            {
                // Same "1"/"0" flag encoding; anything other than "1" is false.
                return Get(IniSection, IniKeys.ZbGsItemIsFilter) == "1";
            }
            set
            {
                Set(IniSection, IniKeys.ZbGsItemIsFilter, value ? "1" : "0");
            }
        }
        /// <summary>
        /// 显示工程调整
        /// </summary>
        public static bool IsShowTz
        {
            get
            {
                return Get(IniSection, IniKeys.IsShowTz) == "1";
            }
            set
            {
                Set(IniSection, IniKeys.IsShowTz, value ? "1" : "0");
            }
        }
        /// <summary>
        /// 目录调整显示方式
        /// </summary>
        public static string LastTzShowWay
        {
            get
            {
                return Get(IniSection, IniKeys.LastTzShowWay);
            }
            set
            {
                Set(IniSection, IniKeys.LastTzShowWay, value);
            }
        }

        /// <summary>
        /// 内容显示大小
        /// </summary>
        public static string FontSize
        {
            get
            {
                return Get(IniSection, IniKeys.FontSize);
            }
            set
            {
                Set(IniSection, IniKeys.FontSize, value);
            }
        }

        public static string YgJjPath
        {
            get
            {
                // Plain string pass-through under its own IniKeys entry, like the other string
                // settings.
                return Get(IniSection, IniKeys.YgJjPath);
            }
            set
            {
                Set(IniSection, IniKeys.YgJjPath, value);
            }
        }
    }
}
