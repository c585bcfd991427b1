/*
 * Keeps the list of imported history projects in a JSON file and writes it back after each change.
 * Load remembers the path even when the file is absent, so a later Save creates the file there.
 * AppendByGcFile and RemoveItem edit Items and call Save at once. The copy constructor gives its
 * own list over the same file and the same item objects, and the connection handle goes with each
 * copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.IO;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// 工程历史数据查询列表
    /// </summary>
    public class GcDataSearchConfig
    {
        /// <summary>
        /// Set by Load before the file is checked, and reused by ReLoad and Save.
        /// </summary>
        private string _path;

        private GcDataSearchList _items;
        public GcDataSearchList Items
        {
            get { return _items; }
            set { _items = value; }
        }

        public GcDataSearchConfig()
        {
        }

        public GcDataSearchConfig(string path)
        {

            Load(path);
        }

        public void ReLoad()
        {
            Load(_path);
        }

        public void Load(string path)
        {
            _path = path;
            // When the file is missing or its JSON cannot be read, Items keeps what it held before
            // (null on a new instance); errors are only logged.
            if (File.Exists(path))
            {
                try
                {
                    string json = File.ReadAllText(path, Encoding.UTF8);
                    Items = JsonConvert.DeserializeObject<GcDataSearchList>(json);
                }
                catch (Exception ert)
                {
                    RaldaZa.Framework.Core.Logger.Error(ert.ToString());
                }
            }
        }

        /// <summary>
        /// 保存工程历史数据配置文件
        /// </summary>
        public void Save()
        {
            // With no Items nothing is written; write failures are logged, not thrown.
            if (Items != null)
            {
                try
                {
                    string json = JsonConvert.SerializeObject(Items);
                    File.WriteAllText(_path, json, Encoding.UTF8);
                }
                catch (Exception ert)
                {
                    RaldaZa.Framework.Core.Logger.Error(ert.ToString());
                }
            }
        }

        public GcDataSearchItem AppendByGcFile(string path, bool isRef = false)
        {
            // Returns null for an empty or non-existent path, leaving the list and the file
            // untouched.
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;

            var gc = new GcDataSearchItem()
            {
                Name = Path.GetFileNameWithoutExtension(path),
                FileName = Path.GetFileName(path),
                SrcFileName = path
            };

            var list = Items;
            if (list == null) list = new GcDataSearchList();

            // Entries match on file name with extension, so the same file name imported from
            // another folder updates the existing entry's paths instead of adding one; Id and
            // Remark keep their first values.
            var item = list.FirstOrDefault(x => x.FileName == gc.FileName);
            if (item == null)
            {
                // A new entry gets a fresh GUID as its Id and an import time stamp in Remark.
                item = new GcDataSearchItem()
                {
                    Id = Guid.NewGuid().ToString(),
                    Name = gc.Name,
                    FileName = gc.FileName,
                    SrcFileName = gc.SrcFileName,
                    Remark = "导入于:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm")
                };
                list.Add(item);
            }
            else
            {
                item.Name = gc.Name;
                item.FileName = gc.FileName;
                item.SrcFileName = gc.SrcFileName;
            }

            Items = list;
            Save();
            return item;
        }

        public void RemoveItem(GcDataSearchItem item)
        {
            var list = Items;
            if (list == null || item == null) return;
            string name = item.Name;
            // Entries are matched by Name, not by reference or Id, so the first entry with the
            // same name is removed; the file is rewritten only when one was found.
            var target = list.FirstOrDefault(p => p.Name == name);
            if (target != null)
            {
                list.Remove(target);
                Save();
            }
        }


        /// <summary>
        /// 一份可另行修改的副本：同一配置文件、各项的列表副本（保存时写回该文件）
        /// </summary>
        public GcDataSearchConfig(GcDataSearchConfig config)
        {
            _path = config._path;
            Items = new GcDataSearchList();
            // Items are the same objects as in config: edits to an entry show in both, while
            // adding or removing entries does not.
            if (config.Items != null)
                Items.AddRange(config.Items);
            // The handle object is shared, not copied.
            ConnectStr2Handle = config.ConnectStr2Handle;
        }

        private GcDataSearchHandle _connectStr2Handle = new GcDataSearchHandle();

        /// <summary>
        /// 读取工程数据库时本配置所用的连接句柄
        /// </summary>
        public GcDataSearchHandle ConnectStr2Handle
        {
            get { return _connectStr2Handle; }
            set { _connectStr2Handle = value; }
        }
    }

    /// <summary>
    /// 工程数据库连接句柄
    /// </summary>
    public class GcDataSearchHandle
    {
        public string dh = "GcDataSearch";
    }
}
