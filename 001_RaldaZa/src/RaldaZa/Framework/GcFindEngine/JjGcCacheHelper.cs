/*
 * Holds the pricing lookup's three hash-keyed caches (investment groups, unit-price groups and
 * item groups) and moves them to and from a JSON file with Newtonsoft.Json. The parameterless
 * constructor starts all three empty. Load swaps in a file's caches, and Save writes the current
 * ones back.
 */
using System;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 计价查询引擎，建立的缓存文件帮助类
    /// </summary>
    public class JjGcCacheHelper
    {
        /// <summary>
        /// 投资分组
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        internal HashCacheBase<TzGroup> QdTzGroups { get; set; }

        /// <summary>
        /// 单价分组
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        internal HashCacheBase<DeGroup> DeGroups { get; set; }

        /// <summary>
        /// 项目-分部分项分组
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        internal ZjFaGroups ZjFaGroups { get; set; }

        /// <summary>
        /// 新建一个计价查询引擎，建立的缓存文件对象
        /// </summary>
        public JjGcCacheHelper()
        {
            QdTzGroups = new HashCacheBase<TzGroup>();
            DeGroups = new HashCacheBase<DeGroup>();
            ZjFaGroups = new ZjFaGroups();
        }

        /// <summary>
        /// 新建一个计价查询引擎缓存文件对象，并装载指定的缓存文件
        /// </summary>
        /// <param name="file">计价工程量缓存文件</param>
        public JjGcCacheHelper(string file) : this()
        {
            // Runs after the parameterless constructor, so a missing file leaves three empty
            // caches, not null ones.
            Load(file);
        }

        /// <summary>
        /// 装载计价工程量缓存文件
        /// </summary>
        /// <param name="file">计价工程量缓存文件</param>
        public void Load(string file)
        {
            if (System.IO.File.Exists(file) == false)
            {
                return;
            }

            string s = System.IO.File.ReadAllText(file);
            // Each cache is replaced by the file's, not merged. If the text deserializes to null,
            // reading view1 throws, the catch swallows it and the current cache stays.
            JjGcCacheHelper view1 = Newtonsoft.Json.JsonConvert.DeserializeObject<JjGcCacheHelper>(s);

            try
            {
                QdTzGroups = view1.QdTzGroups;
            }
            catch (Exception)
            {
            }

            try
            {
                DeGroups = view1.DeGroups;
            }
            catch (Exception)
            {
            }

            try
            {
                ZjFaGroups = view1.ZjFaGroups;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 保存计价工程量缓存文件
        /// </summary>
        /// <param name="file">计价工程量缓存文件</param>
        public void Save(string file)
        {
            // The internal properties reach the JSON through their JsonProperty attributes, and
            // the file is overwritten whole.
            string s = Newtonsoft.Json.JsonConvert.SerializeObject(this);

            System.IO.File.WriteAllText(file, s);
        }
    }
}
