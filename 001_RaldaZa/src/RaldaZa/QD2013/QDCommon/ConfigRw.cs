/*
 * Keeps a key-indexed cache of configuration items, filled from XML config files (AddConfigFile)
 * or from an IAddtchConfig provider. Every read also merges in the built-in items from CfgConsts.
 * Lookups go through FindValue, which checks the cache before the built-ins, and the typed getters
 * convert the control's string value or show a message box and fall back to a default. SetValue
 * changes only cached items, ORs the new CfgType bits into the item and marks the run state dirty
 * for User writes. SaveConfigFile and SaveAddtchConfig write the cached items back to the file or
 * to the provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置类
    /// </summary>
    public class ConfigRw : IConfigRw
    {
        /// <summary>
        /// Items keyed by their Key; each load or provider call overwrites entries with the same
        /// key, so the last source wins.
        /// </summary>
        private Dictionary<string, CfgItem> _cache;
        /// <summary>
        /// Distinct group names in first-seen order, rebuilt from scratch by every AddtchConfig
        /// call.
        /// </summary>
        private List<string> _groupNames;
        /// <summary>
        /// Handed out by GetSrszOrderList and emptied by SetGcDefault.
        /// </summary>
        private List<string> _orderlist;

        /// <summary>
        /// 根据配置文件获取将items按类型分组后的结果[所有的系统设置项和toolsctrl项]
        /// type是对items是否过滤
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IGrouping<string, CfgItem>> GetGoupItemsEx(CfgFilterType type)
        {
            var _items = new List<CfgItem>();
            // The filter value is cast straight to CfgType, so its numeric value must mean the
            // same flags.
            foreach (var item in this.GetCfgItems((CfgType)type))
            {
                _items.Add(item);
            }
            // The `is` test drops null entries; groups come out in the order their GroupName first
            // appears.
            return from p in _items
                   where p is CfgItem
                   group p by (p as CfgItem).GroupName into g
                   select g;
        }

        /// <summary>
        /// 获取设置控件顺序
        /// </summary>
        /// <returns></returns>
        public List<string> GetSrszOrderList()
        {
            return _orderlist;
        }

        /// <summary>
        /// 根据配置文件获取将items按类型分组后的结果[只针对系统设置页界面使用]
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<CfgItem>> GetGoupItems(CfgFilterType type)
        {
            var _items = new List<CfgItem>();
            foreach (var item in this.GetCfgItems((CfgType)type))
            {
                _items.Add(item);
            }
            // Groups are sorted by the Sn of each group's first item, then copied into a new
            // dictionary; for example, a group whose first item has Sn 5 comes before one whose
            // first Sn is null. A null GroupName would make the first ToDictionary throw.
            return _items.OfType<CfgItem>().GroupBy(item => item.GroupName).ToDictionary(kw => kw.Key, kw => kw.ToList())
                .OrderBy(GetGroupSn).ToDictionary(kw => kw.Key, kw => kw.Value);

        }

        /// <summary>
        /// An empty group or a null Sn yields int.MaxValue, which sends that group to the end of
        /// the order.
        /// </summary>
        private int GetGroupSn(KeyValuePair<string, List<CfgItem>> item)
        {
            var sn = item.Value.FirstOrDefault()?.Sn;

            if (sn is null)
                return int.MaxValue;
            else
                return (int)sn;
        }

        /// <summary>
        /// 系统设置页分组名
        /// </summary>
        public List<string> GroupNames { get { return this._groupNames; } }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConfigRw()
        {
            this._groupNames = new List<string>();
            this._cache = new Dictionary<string, CfgItem>();
            this._orderlist = new List<string>();
        }

        /// <summary>
        /// 按文件名载入系统设置或者菜单配置为XElement
        /// </summary>
        /// <param name="file">系统文件名</param>
        /// <returns></returns>
        public XElement TryLoad(string file)
        {          
            // Load errors such as a missing file or bad XML are thrown to the caller; the result
            // is null when the root element is not named "config".
            return XDocument.Load(file).Element("config");
        }

        /// <summary>
        /// 按文件名和解密对象载入系统设置或者菜单配置为XElment
        /// </summary>
        /// <param name="file"></param>
        /// <param name="readers"></param>
        /// <returns></returns>
        public XElement TryLoad(string file, Security.CfgCrypto.ICfgReaderProvider readers)
        {
            var el = this.TryLoad(file);
            // The plain element and the file name go to the provider, whose result replaces the
            // element.
            return readers.TryLoad(file, el);
        }

        /// <summary>
        /// default config of gui
        /// </summary>
        public void SetGcDefault()
        {
            this._cache.Clear();
            this.GroupNames.Clear();
            this._orderlist.Clear();
        }

        /// <summary>
        /// 添加系统配置文件
        /// </summary>
        /// <param name="file"></param>        
        public void AddConfigFile(string file, bool isSys)
        {
            // A root that is not "config" leaves e null, and the next line then throws.
            var e = this.TryLoad(file);

            // Each child of the root is a group whose name is its text Value (the concatenated
            // text under it). When isSys is false every group is kept; otherwise only the listed
            // group names pass.
            e.Elements().Where(childElement =>
            {
                if (!isSys)
                    return true;

                var gn = childElement.Value;
                return isSys && gn == CfgConsts.Register ||                       
                       gn == CfgConsts.ApproSetting ||
                       gn == CfgConsts.CalcSetting || gn == CfgConsts.QdNameSetting ||
                       gn == CfgConsts.ToolsCtrls || gn == CfgConsts.CfgJghk ||
                       gn == CfgConsts.GeneralSettings || gn == CfgConsts.SrSzOrder ||
                       gn == "UserConfig";
            }).ForEach(AddGroupItems);
        }

        /// <summary>
        /// Turns each child of a group element into a CfgItem of type DLL and stores it in the
        /// cache under its key.
        /// </summary>
        private void AddGroupItems(XElement childElement)
        {
            childElement.Elements().ForEach(gp =>
            {
                // A missing key attribute leaves key null, and the cache assignment below then
                // throws.
                string key = gp.Attribute(CfgConsts.keySttr)?.Value;
                // Attributes are keyed by local name, so two attributes with the same local name
                // in different namespaces would throw here.
                var attrs = gp.Attributes().ToDictionary(prop => prop.Name.LocalName, prop => prop.Value);
                // The name, control and text attributes are required; if any is missing, the
                // dictionary lookup throws KeyNotFoundException.
                var item = new CfgItem
                {
                    Key = key,
                    GroupName = childElement.Value,
                    ItemName = attrs[CfgConsts.nameStr],
                    Control = QCtrlHelper.Create(attrs[CfgConsts.ctlStr]),
                    CfgType = CfgType.DLL,                    
                    ItemText = attrs[CfgConsts.txtStr]
                };
                this._cache[key] = item;
            });

        }

        /// <summary>
        /// add other configs, will replace if be duplicated key
        /// </summary>
        /// <param name="config"></param>
        public void AddtchConfig(IAddtchConfig config)
        {
            // Group names are cleared but the cache is not, so items build up across calls while
            // GroupNames reflects only the last provider.
            this.GroupNames.Clear();
            var configs = config.GetAddtchConfigs().ToList();
            configs.ForEach(item =>
            {
                this._cache[item.Key] = item;
                if (this.GroupNames.Contains(item.GroupName) == false)
                {
                    this.GroupNames.Add(item.GroupName);
                }
            });
        }

        /// <summary>
        /// 重新初始化配置项[清楚之前收集到的所有项]
        /// </summary>
        /// <param name="config"></param>
        public void ReInitNewGcConfig(IAddtchConfig config)
        {
            // Clearing first leaves only the provider's items in the cache; built-ins still join
            // on every read.
            this._cache.Clear();
            AddtchConfig(config);
        }

        /// <summary>
        /// override file with current configs
        /// </summary>
        /// <param name="file"></param>
        public void SaveConfigFile(string file, bool IsReplaceAll = true)
        {
            // Only items whose CfgType exactly equals one of these configured types are written
            // back.
            var savedCfgTypes = ToolHelper.SplitCfgTypesString2List(EngConfig.GetIns()["SavedCfgTypes"]);

            // The file is reloaded from disk, so any groups and attributes this method does not
            // touch are kept as they are.
            var document = XDocument.Load(file);
            var config = document.Elements("config").Elements();
            config.Where(e => e.Value == CfgConsts.Register ||
                              e.Value == CfgConsts.ApproSetting ||
                              e.Value == CfgConsts.CalcSetting ||
                              e.Value == "QingdanName").ForEach(childElement =>
            {
                // Every existing item element needs a "key" attribute, and keys must be unique
                // within the group, or this line throws.
                var elements = childElement.Elements().ToDictionary(el => el.Attribute("key").Value, el => el);
                // GetCfgItems(InMem) returns items with the InMem or Runtime bit plus built-ins.
                // The exact-equality test means an item whose flags were ORed by SetValue matches
                // only if the combined value is itself listed.
                var itemsInCache = this.GetCfgItems(CfgType.InMem).Where(p => savedCfgTypes.Any(cfgType => p.CfgType == cfgType) && (p is CfgItem ci) && (ci.GroupName == (childElement.Value as string))).OfType<CfgItem>().ToDictionary(item => item.Key);

                // With IsReplaceAll false, file entries whose key is missing from the filtered
                // cache set are deleted; with true they are kept.
                if (IsReplaceAll == false)
                {
                    var toRemove = new List<XElement>();
                    elements.ForEach(p =>
                    {
                        if (itemsInCache.ContainsKey(p.Key) == false)
                        {
                            toRemove.Add(p.Value);
                        }
                    });

                    toRemove.ForEach(p => p.Remove());
                }

                // New keys get a fresh qItem carrying key, pname, qdInfo and ext. Existing
                // elements keep their pname and qdInfo, and only qMemo and ext are refreshed.
                itemsInCache.ForEach(item =>
                {
                    var qMemo = item.Value.Control.FormattedMemo;
                    if (!elements.TryGetValue(item.Key, out var extMemo))
                    {
                        var element = new XElement("qItem");
                        element.SetAttributeValue("key", item.Key);
                        element.SetAttributeValue("pname", item.Value.ItemName);
                        element.SetAttributeValue("qdInfo", item.Value.ItemText);
                        element.SetAttributeValue(CfgItem.ExtStr, item.Value.Ext);
                        extMemo = element;
                        childElement.Add(extMemo);
                    }
                    extMemo.SetAttributeValue("qMemo", qMemo);
                    // SetAttributeValue with a null value removes the attribute, so a null Ext
                    // clears ext from the file.
                    extMemo.SetAttributeValue(CfgItem.ExtStr, item.Value.Ext);
                    if (item.Value.WfmKind == CfgType.Timing)
                    {
                        // Only items whose WfmKind is Timing also store the control's current
                        // value.
                        extMemo.SetAttributeValue("value", item.Value.Control.Value);
                    }

                });
            });

            // Overwrites the source file in place.
            document.Save(file);
        }

        /// <summary>
        /// 保存其它项
        /// </summary>
        /// <param name="config"></param>
        public void SaveAddtchConfig(IAddtchConfig config)
        {
            // The provider receives the current group names together with every InMem or Runtime
            // item and the built-ins.
            config.SaveAddtchConfigs(this.GroupNames, this.GetCfgItems(CfgType.InMem));
        }


        /// <summary>
        /// get all items in specified type
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CfgItem> GetCfgItems(CfgType cfgType)
        {
            const byte InAndRtCfgType = (byte)(CfgType.InMem | CfgType.Runtime);
            // True when cfgType has no bits outside InMem|Runtime. Asking for InMem therefore also
            // returns Runtime-flagged items, while a type with any other bit must match exactly.
            var isAndType = (((byte)cfgType) & InAndRtCfgType) == (byte)cfgType;
            // Union puts cache items first and drops repeated references, so a built-in that is
            // also cached appears once.
            return (from item in this._cache
                    where ((isAndType == false) && item.Value.CfgType == cfgType) ||
                          (isAndType && (item.Value.CfgType & (CfgType.InMem | CfgType.Runtime)) != 0)
                    select item.Value).Union(CfgConsts.GetBuiltinConfigItems(cfgType)) /*允许从工案配置文件中获取系统设置项*/;
        }

        /// <summary>
        /// get all items
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CfgItem> GetCfgItems()
        {
            // All cached items followed by every built-in item, with repeated references removed.
            return this._cache.Select(item => item.Value).Union(CfgConsts.GetBuiltinConfigItems());
        }

        /// <summary>
        /// to find the item with specified key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public CfgItem FindValue(string key)
        {
            // The cache wins over built-ins with the same key; a null key throws in TryGetValue.
            if (this._cache.TryGetValue(key, out var item))
            {
                return item;
            }
            item = CfgConsts.FindBuiltinConfig(key);
            if (item != null)
            {
                return item;
            }
            return null;
        }

        /// <summary>
        /// GetValue
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetValue(string key)
        {
            // Returns null for an unknown key; a found item with a null Control would throw.
            return this.FindValue(key)?.Control.Value;
        }

        /// <summary>
        /// 获取默认新建项目设置的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetDefNewValue(string key)
        {
            var ctrl = this.FindValue(key)?.Control;
            // Returns the control's initial memo value rather than its current value.
            var nullableValue = ctrl is null ? null : ctrl.Memo.InitValue;
            return nullableValue;
        }

        /// <summary>
        /// SetValue
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetValue(string key, string value, CfgType cfgType = CfgType.User)
        {
            // Only cached items can be set; a key known only as a built-in, which FindValue can
            // still read, ends here with a message box.
            if (this._cache.TryGetValue(key, out var item) == false)
            {
                XtraMessageBox.Show($"Error, No Find Key = [{key}] In Config");
                return;
            }
            item.Control.Value = value;
            // Bits are ORed in, so the item keeps its old type flags: for example, a DLL item set
            // with User carries both flags afterwards.
            item.CfgType = (CfgType)((byte)item.CfgType | (byte)cfgType);

            if (cfgType == CfgType.User)
            {
                // Only User writes mark the configuration dirty; Runtime or other writes change
                // the value silently.
                CfgRunState.GetIns().IsCfgDirty = true;
            }
        }

        /// <summary>
        /// SetValue
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetValue(string key, System.Drawing.Color value, CfgType cfgType = CfgType.User)
        {
            if (this._cache.TryGetValue(key, out var item) == false)
            {
                XtraMessageBox.Show($"Error, No Find Key = [{key}] In Config");
                return;
            }

            // The key must belong to a color control exposed through AsColorCtrl.
            item.Control.AsColorCtrl.Color = value;
            item.CfgType = (CfgType)((byte)item.CfgType | (byte)cfgType);
            if (cfgType == CfgType.User)
            {
                CfgRunState.GetIns().IsCfgDirty = true;
            }
        }

        /// <summary>
        /// SetValue
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetValue(string key, bool value, CfgType cfgType = CfgType.User)
        {
            if (this._cache.TryGetValue(key, out var item) == false)
            {
                XtraMessageBox.Show($"Error, No Find Key = [{key}] In Config");
                return;
            }

            // true maps to Checked and false to Unchecked on the item's hook control.
            item.Control.AsHookCtrl.CheckeState = value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            item.CfgType = (CfgType)((byte)item.CfgType | (byte)cfgType);
            if (cfgType == CfgType.User)
            {
                CfgRunState.GetIns().IsCfgDirty = true;
            }
        }


        /// <summary>
        /// this[key]
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string this[string key]
        {
            get => this.GetValue(key);
            // The setter uses the string overload's default of User, so every indexer write marks
            // the config dirty.
            set => this.SetValue(key, value);
        }

        /// <summary>
        /// get the specified type int the config
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public TValue ValueAs<TValue>(string key)
        {
            // The fallback is default(TValue), for example 0 for int or null for string.
            TValue defValue = default(TValue);
            return this.ValueAs(key, defValue);
        }

        /// <summary>
        /// get the specified type int the config
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="key"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public TValue ValueAs<TValue>(string key, TValue defValue)
        {
            var val = this.GetValue(key);
            if (val == null)
            {
                return defValue;
            }
            var typ = typeof(TValue);

            try
            {
                if (typ == typeof(bool))
                {
                    // Any text other than "true", ignoring case and surrounding spaces, gives
                    // false without error.
                    return (TValue)(object)val.Trim().Equals("true", StringComparison.InvariantCultureIgnoreCase);
                }
                if (typ == typeof(string))
                {
                    return (TValue)(object)val;
                }
                // Empty text falls back to defValue through dynamic before conversion; for
                // example, "42" as int gives 42, "" with defValue 7 gives 7, and "abc" throws and
                // is caught below.
                return (TValue)Convert.ChangeType(!string.IsNullOrEmpty(val) ? val : (dynamic)defValue, typ);
            }
            catch (Exception ex)
            {
                // Conversion errors are shown to the user rather than thrown, and the caller gets
                // defValue.
                XtraMessageBox.Show($"{nameof(ValueAs)}, Key=[{key}], Val=[{val}] Error, Message:{ex.Message}");
                return defValue;
            }

        }

        /// <summary>
        /// GetValueAsColor
        /// 建设项目界面设置的项目颜色在xml文件中是用"Red, Green, Blue"方式记录的
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defColor"> </param>
        /// <returns></returns>
        public System.Drawing.Color GetValueAsColor(string key, System.Drawing.Color defColor)
        {
            var val = this.GetValue(key);
            if (val == null)
            {
                return defColor;
            }

            try
            {
                // QMemo parses the stored text and is disposed after its Color is read; a parse
                // error falls through to the catch.
                using (var qMemo = new QMemo(val))
                {
                    return qMemo.Color;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show($"{nameof(GetValueAsColor)}, Key=[{key}], Val=[{val}] Error, Message:{ex.Message}");
                return defColor;
            }
        }
    }
}
