/*
 * Answers lookups against the shared GlobalSetting.JjGcCache and fills it from bill entries. An
 * item group, found by the hash of its code, holds ZjFa links that pair a QdTzHash with a DeHash.
 * The DeHash selects a unit-price group, and the first TzGroup of each unit-price group feeds the
 * investment list. The private Add methods build the three caches from one ZjQd entry, reusing
 * entries already stored under the same key, and AddtchGcFile swaps in a saved file's caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Newtonsoft.Json.Linq;
using RaldaZa.Option;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 本地计价项目公用类提供方法集合
    /// </summary>
    public class LocalGcFindEngine
    {
        /// <summary>
        /// 承载一份工程量清单文件的hashcode和path（路径）的键值对
        /// key：内存计算哈希值
        /// value：工程量清单文件的路径
        /// </summary>
        private Dictionary<int,string> GcFiles { get; set; }

        private JjGcCacheHelper _jjGcCache;

        public LocalGcFindEngine()
        {
        }

        /// <summary>
        /// 计算文件的校验码
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private int GetCrcByFile(string file)
        {
            // The checksum is the string hash of the whole UTF-8 text, so equal contents give
            // equal values within one process. A missing file throws.
            string s = System.IO.File.ReadAllText(file, Encoding.UTF8);
            return s.GetHashCode();
        }

        /// <summary>
        /// 获取项目分部分项列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ZjFaGroup> GetZjFaGroup()
        {
            return GlobalSetting.JjGcCache.ZjFaGroups.Caches.Select(p => p.Value).ToList();
        }

        /// <summary>
        /// 获取项目分部分项
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public ZjFaGroup GetZjFaGroup(string bm)
        {
            // Keys are string hash codes, so a null bm throws, and two codes with equal hashes
            // share one entry.
            if (GlobalSetting.JjGcCache.ZjFaGroups.Exist(bm))
            {
                return GlobalSetting.JjGcCache.ZjFaGroups.Find(bm);
            }

            return null;
        }

        /// <summary>
        /// 根据分部分项获取单价项目列表
        /// </summary>
        /// <param name="zjFaGroup"></param>
        /// <returns></returns>
        public List<DeGroup> GetDeGroup(ZjFaGroup zjFaGroup)
        {
            // Keeps each unit-price group whose key hash equals the DeHash of an item of the
            // group, then orders them by that item's Score: DeHash A at Score 2 and B at Score 1
            // give [B, A]. List.Sort is unstable, so equal scores have no set order.
            var list = GlobalSetting.JjGcCache.DeGroups.Caches.Select(p => p.Value).Where(g => zjFaGroup.Items.Select(p => p.DeHash).Contains(g.key.GetHashCode())).ToList();
            list.Sort((g1, g2) => {
                var g1Index = zjFaGroup.Items.First(p => p.DeHash == g1.key.GetHashCode()).Score;
                var g2Index = zjFaGroup.Items.First(p => p.DeHash == g2.key.GetHashCode()).Score;
                return g1Index.CompareTo(g2Index);
            });
            return list;
        }

        /// <summary>
        /// 根据分部分项编码获取单价项目列表
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public List<DeGroup> GetDeGroup(string bm)
        {
            var group = GetZjFaGroup(bm);
            if(group != null)
            {
                return GetDeGroup(group);
            }

            return null;
        }

        /// <summary>
        /// 获取单价项目列表
        /// </summary>
        /// <param name="bm"></param>
        /// <param name="tzhash"></param>
        /// <returns></returns>
        public DeGroup GetDeGroup(string bm, int tzhash)
        {
            // Precondition: bm and tzhash must already be cached, as neither lookup result is
            // checked before use. A DeHash with no stored group returns a new, empty DeGroup, not
            // null.
            var group = GetZjFaGroup(bm);
            var faItem = group.Find(tzhash);
            return GetDeGroupByHash(faItem.DeHash);
        }

        /// <summary>
        /// 获取投资概况列表
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public IEnumerable<TzGroup> GetTzGroup(string bm)
        {
            var q = GetDeGroup(bm);
            if (q != null)
            {
                // First needs every unit-price group to hold at least one TzGroup, which
                // AddDeGroup ensures for the groups it stores. Grouping by key then keeps one
                // TzGroup per investment code.
                var q1 = q.Select(p => p.Items.First());

                var q2 = from g in q1
                         group g by new { g.key } into m
                         select new TzGroup() { key = m.First().key, qdGroup = m.First().qdGroup };

                var list = q2.ToList();

                // Sorting is numeric on qdGroup.bm, so "3" comes before "12". A code that is not
                // an integer makes Convert.ToInt32 throw FormatException.
                list.Sort((g1, g2) => {
                    if (g1.qdGroup.bm == g2.qdGroup.bm)
                    {
                        return Convert.ToInt32(g1.qdGroup.bm).CompareTo(Convert.ToInt32(g2.qdGroup.bm));
                    }
                    return Convert.ToInt32(g1.qdGroup.bm).CompareTo(Convert.ToInt32(g2.qdGroup.bm));
                });

                return list;
            }
            return null;
        }

        /// <summary>
        /// 添加一个工程量清单缓存文件
        /// </summary>
        /// <param name="file"></param>
        public void AddtchGcFile(string file)
        {
            var crc = GetCrcByFile(file);

            // The path is recorded once in HasHlFlzXmls, which GcFindEngine adds to its default
            // scan paths. Load then replaces the three caches with this file's, so the last file
            // added wins.
            if (GlobalSetting.HasHlFlzXmls.Contains(file) == false)
            {
                GlobalSetting.HasHlFlzXmls.Add(file);
            }

            GlobalSetting.JjGcCache.Load(file);
        }

        /// <summary>
        /// 添加获取项目工程量计价项目级建安费分组
        /// </summary>
        /// <param name="zjQdItem"></param>
        /// <param name="tzhash"></param>
        /// <param name="dehash"></param>
        private void AddFaGroup(ZjQd zjQdItem, int tzhash, int dehash)
        {
            //建立项目-分部分项分组HashCache
            var faGroup = new ZjFaGroup() { Bm = zjQdItem.DE_BH, Mc = zjQdItem.DE_NAME, Score = 0, Dw = zjQdItem.DE_PRICE_UNIT };

            // An existing group for DE_BH grows in place, keeping the code, name and unit of the
            // entry that created it.
            if (GlobalSetting.JjGcCache.ZjFaGroups.Exist(zjQdItem.DE_BH))
            {
                faGroup = GlobalSetting.JjGcCache.ZjFaGroups.Find(zjQdItem.DE_BH);
            }

            //建立项目-分部分项分组HashCache
            var faItem = new ZjFa() { QdTzHash = tzhash, DeHash = dehash, Score = 0 };

            // Only one link per tzhash is kept, so a later entry with the same tzhash but another
            // dehash is dropped.
            if (faGroup.Items.Exists(p => p.QdTzHash == tzhash) == false)
            {
                faGroup.Items.Add(faItem);
            }

            if (GlobalSetting.JjGcCache.ZjFaGroups.Exist(zjQdItem.DE_BH) == false)
            {
                GlobalSetting.JjGcCache.ZjFaGroups.Add(zjQdItem.DE_BH, faGroup);
            }
        }

        /// <summary>
        /// 获取工程量投资清单单价分组
        /// </summary>
        /// <param name="dehash">单价清单的签名</param>
        /// <param name="zjQdItem">单价清单相关</param>
        private void AddDeGroup(int dehash, ZjQd zjQdItem)
        {
            var dekey = zjQdItem.DE_BH;

            //建立单价分组HashCache
            DeGroup degroup = GetDeGroupByHash(dehash);
            TzGroup tzgroupitem = null;
            if (degroup != null && degroup.Items.Exists(p => p.key == zjQdItem.TZ_BH))
            {
                tzgroupitem = degroup.Items.First(p => p.key == zjQdItem.TZ_BH);
            }

            if (tzgroupitem == null)
            {
                tzgroupitem = new TzGroup() { key = zjQdItem.TZ_BH, qdGroup = new QdGroup(zjQdItem) };
                // When no group was stored for dehash, degroup is the fresh empty one from
                // GetDeGroupByHash, so the item goes into it before it is cached.
                degroup.Items.Add(tzgroupitem);
            }

            // The group is stored under the hash of DE_BH, while GetDeGroupByHash looked it up by dehash. Both
            // reach the same entry only when dehash equals that hash.
            if (GlobalSetting.JjGcCache.DeGroups.Exist(dekey) == false)
            {
                //建立缓存
                GlobalSetting.JjGcCache.DeGroups.Add(dekey, degroup);
            }
        }

        /// <summary>
        /// 获取工程量工程概算费用分组
        /// </summary>
        /// <param name="tzhash">工程概算费用的签名</param>
        /// <param name="zjQdItem">工程概算费用相关</param>
        private void AddTzGroup(int tzhash, ZjQd zjQdItem)
        {
            var tzkey = zjQdItem.TZ_BH;

            //建立投资分组HashCache
            TzGroup tzgroup;
            // The first entry for an investment code fixes its QdGroup, and later entries with the
            // same TZ_BH change nothing.
            if (!GlobalSetting.JjGcCache.QdTzGroups.Exist(tzkey))
            {
                tzgroup = new TzGroup() { key = zjQdItem.TZ_BH };
                tzgroup.qdGroup = new QdGroup(zjQdItem);

                //建立缓存
                GlobalSetting.JjGcCache.QdTzGroups.Add(tzkey, tzgroup);
            }
        }

        /// <summary>
        /// 获取单价分组
        /// </summary>
        /// <param name="dehashkey"></param>
        /// <returns></returns>
        private DeGroup GetDeGroupByHash(int dehashkey)
        {
            // A miss returns a new DeGroup that is not stored, so callers never get null.
            if (GlobalSetting.JjGcCache.DeGroups.Caches.ContainsKey(dehashkey))
            {
                return GlobalSetting.JjGcCache.DeGroups.Caches[dehashkey];
            }
            return new DeGroup();
        }
    }

}
