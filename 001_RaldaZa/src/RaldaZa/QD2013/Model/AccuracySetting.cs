/*
 * Holds the costing precision settings as two lists, per-field groups and unified models, and
 * answers precision lookups from them. Groups are found either by ElementType through a lazily
 * built cache or by GroupName and FieldName through linear scans, while models are matched by Key.
 * Cover merges another setting into this one by raising precisions. LoadFromConfig replaces the
 * contents with a setting deserialized from XML stored in the 精度设置 table of a data file. ResetAche
 * drops the group cache here and in each group, so later list edits become visible to key lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using RaldaZa.QD2013.Utility;
using RaldaZa.QD2013.Model.工程精度;
using System.IO;
using RaldaZa.Data;
using System.Data;
using System.Diagnostics;
using RaldaZa.Data.Restore;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 套价时造价精度设置
    /// </summary>
    [Serializable]
    public class AccuracySetting : Element
    {
        public AccuracySetting(object owner)
            : base(owner)
        {
        }

        public AccuracySetting()
        { 
        }

        /// <summary>
        /// 精度字段设置
        /// </summary>
        public ElementList<AccuracyGroup> AccuracyGroups
        {
            get { return _accuracyGroups; }
            set { _accuracyGroups = value; }
        }
        private ElementList<AccuracyGroup> _accuracyGroups = new ElementList<AccuracyGroup>();
        
        /// <summary>
        /// 统一精度设置(各工料机组价文件类型)
        /// </summary>
        public ElementList<AccuracyModel> AccuracyModels 
        {
            get { return _accuracyModels; }
            set { _accuracyModels = value; }
        }
        private ElementList<AccuracyModel> _accuracyModels = new ElementList<AccuracyModel>();

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Empties both lists but leaves the group cache as it is; callers that then look
            // groups up by key call ResetAche, as LoadFromConfig does.
            AccuracyGroups.Clear();
            AccuracyModels.Clear();
        }

        /// <summary>
        /// 重新设置缓存
        /// </summary>
        public void ResetAche()
        {
            _loadAche = false;
            _acheGroups = null;
            foreach (var item in AccuracyGroups)
            {
                item.ResetAche();
            }
        }

        /// <summary>
        /// A setting counts as empty only when both lists have no entries.
        /// </summary>
        public bool IsEmpty()
        {
            return AccuracyGroups.Count == 0 && 
                AccuracyModels.Count == 0;
        }

        /// <summary>
        /// 缓存
        /// </summary>
        [XmlIgnore]
        private Dictionary<string, AccuracyGroup> AcheGroups
        {
            get
            {
                if (_acheGroups == null)
                {
                    _acheGroups = new Dictionary<string, AccuracyGroup>();
                }

                // Built once per cache reset and keyed by ElementType, so a later group with the
                // same ElementType replaces an earlier one in the cache.
                if (!_loadAche)
                {
                    foreach (var item in AccuracyGroups)
                    {
                        _acheGroups[item.ElementType] = item;
                    }

                    _loadAche = true;
                }

                return _acheGroups;
            }
        }
        [NonSerialized]
        private Dictionary<string, AccuracyGroup> _acheGroups;
        [NonSerialized]
        private bool _loadAche = false;

        /// <summary>
        /// 根据key获取精度组
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public AccuracyGroup GetAccuracyGroupByKey(string key)
        {
            // Returns null for a key that no group has; the key is compared with ElementType, not
            // with GroupName or FieldName.
            return AcheGroups.ContainsKey(key) ? AcheGroups[key] : null;
        }

        /// <summary>
        /// 根据组名称获取对象
        /// </summary>
        public List<AccuracyGroup> GetAccuracyGroupByGroup(string groupName)
        {
            // Scans the list directly rather than the cache, so it sees groups added since the
            // last ResetAche and returns every group with that GroupName in list order.
            return AccuracyGroups.Where(x => x.GroupName == groupName).ToList();
        }

        /// <summary>
        /// 是否匹配规则
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool IsMatchGroup(string key)
        {
            // A null or empty key counts as a match.
            return string.IsNullOrEmpty(key) || 
                AcheGroups.ContainsKey(key);
        }

        /// <summary>
        /// 该精度根据另外一个规则覆盖
        /// </summary>
        /// <param name="setting"></param>
        public bool Cover(AccuracySetting setting)
        {
            bool needSave = false;

            if (setting == null)
                return needSave;

            //精度字段覆盖
            foreach (var item in setting.AccuracyGroups)
            {
                // Groups are paired by ElementType. Ones found only in setting are skipped, and
                // merging inside a matched group is left to that group's own Cover.
                var group = GetAccuracyGroupByKey(item.ElementType);
                if (group != null)
                {
                    if (group.Cover(item))
                    {
                        needSave = true;
                    }
                }
            }

            //统一精度覆盖
            foreach (var item in setting.AccuracyModels)
            {
                // Models are paired by Key and only raised. With ours at 2 and theirs at 3, ours
                // becomes 3 and needSave turns true; with theirs at 2 or less nothing changes.
                // Models found only in setting are not added.
                var find = AccuracyModels.FirstOrDefault(x => x.Key == item.Key);
                if (find == null) continue;
                if (find.AccuracyValue >= item.AccuracyValue) continue;
                find.AccuracyValue = item.AccuracyValue;
                needSave = true;
            }

            return needSave;
        }

        /// <summary>
        /// 获取统一后的精度字段
        /// </summary>
        [XmlIgnore]
        public List<AccuracyGroup> UnifiedAccuracyGroups
        {
            // Keeps the groups that no unified model covers, meaning those whose GetAccuracyKey
            // matches no AccuracyModel Key; null entries are dropped too.
            get
            {
                IEnumerable<AccuracyGroup> groups = AccuracyGroups;
                groups = groups.Where(IsNotUnifiedGroup);
                return groups.ToList();
            }
        }

        private bool IsNotUnifiedGroup(AccuracyGroup x)
        {
            if (x == null)
                return false;

            var model = AccuracyModels.FirstOrDefault(m => m.Key == x.GetAccuracyKey());
            return model == null;
        }

        /// <summary>
        /// 计算精度规则
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="fieldName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        /// <summary>
        /// The type name (GetAccuracyRule's type) of the labour-out fee.
        /// </summary>
        private const string 出工费名称 = "出工费";

        /// <summary>
        /// The labour kind, whose rules are in the group of its name (GetAccuracyGroupName).
        /// </summary>
        private const string 人工 = "人工";

        /// <summary>
        /// Narrows groups to groupName and fieldName. Only when type equals 出工费名称 does it return a
        /// rule: that of the first such group whose ElementType equals the group name derived from
        /// 人工. Any other type, or no such group, gives null.
        /// </summary>
        public AccuracyRule GetAccuracyRule(string groupName, string fieldName, string type)
        {
            IEnumerable<AccuracyGroup> groups = GetAccuracyGroupByGroup(groupName);
            groups = groups.Where(x => x.FieldName == fieldName);

            if (type == 出工费名称)
            {
                var labors = groups.FirstOrDefault(x => x.ElementType == 人工.GetAccuracyGroupName());
                if (labors != null)
                    return labors.Rule;
            }

            return null;
        }

        /// <summary>
        /// 获取精度规则值
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="fieldName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetAccuracyRuleValue(string groupName, string fieldName, string type, int defValue = 0)
        {
            var rule = GetAccuracyRule(groupName, fieldName, type);
            // Falls back to defValue when GetAccuracyRule finds nothing, so for any type other
            // than 出工费名称 the result is always defValue.
            return rule == null ? defValue : rule.Value;
        }

        /// <summary>
        /// 从静态库中复制
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool LoadFromConfig(string path)
        {
            try
            {
                // A missing or empty path returns false before any data access.
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return false;

                var entity = new TableEntity("精度设置");
                entity.AddField(new Field("SettingXml", DbType.String, ""));
                var table = new RaldaZaTable(path, entity.GetCreateSql());
                // Each row's SettingXml is read as bytes and deserialized as an AccuracySetting.
                // Every row that yields a setting replaces the current contents, so with several
                // rows the last non-null one is what remains.
                using (var reader = table.GetDataReader("select SettingXml from 精度设置"))
                {
                    while (reader.Read())
                    {
                        var bytes = reader.GetBytes(0);
                        AccuracySetting setting;
                        using (MemoryStream stream = new MemoryStream(bytes))
                        {
                            stream.Position = 0;
                            setting = XmlSerializerHelper.DeserializeFromStream<AccuracySetting>(stream);
                        }

                        SaveManager.RestoreChildren(setting);

                        if (setting != null)
                        {
                            // Clear and ResetAche run before copying, so no old groups or models
                            // mix in and key lookups rebuild from the new list.
                            Clear();
                            ResetAche();

                            foreach (var item in setting.AccuracyGroups)
                            {
                                // Owner is set to null on every moved group and model, so none
                                // keeps the deserialized setting as its Owner.
                                item.Owner = null;
                                AccuracyGroups.Add(item);
                            }

                            foreach (var item in setting.AccuracyModels)
                            {
                                item.Owner = null;
                                AccuracyModels.Add(item);
                            }
                        }
                    }
                }

                // Returns true even when the table has no rows, in which case the contents are
                // unchanged. Any exception is written to debug output and gives false, possibly
                // after earlier rows were already applied.
                return true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Remainder { get; set; }
        public string RemainderVar { get; set; }

        /// <summary>
        /// 小数精度 (stored by GcSettings as the first field)
        /// </summary>
        public double Xs { get; set; }

        /// <summary>
        /// 小数方式, for all fields; GcSettings reads 1 when the stored value is unreadable
        /// </summary>
        public int xsfsAll { get; set; } = 1;

        /// <summary>
        /// 小数位数; GcSettings reads 4 when the stored value is unreadable
        /// </summary>
        public int xsBits { get; set; } = 4;

        /// <summary>
        /// 列显示 flag (1 shown); GcSettings reads 1 when the stored value is unreadable
        /// </summary>
        public int bLieShow { get; set; } = 1;
    }
}
