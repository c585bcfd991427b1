using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 项目级建安费
    /// </summary>
    public class ZjFa
    {
        /// <summary>
        /// 投资的hashkey
        /// </summary>
        public int QdTzHash { get; set; }

        /// <summary>
        /// 单价的hashkey
        /// </summary>
        public int DeHash { get; set; }

        /// <summary>
        /// 单价在工程量清单中的顺序
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// Equals is not overridden, so hash-based collections still tell ZjFa objects apart by
        /// reference.
        /// </summary>
        public override int GetHashCode()
        {
            return QdTzHash;
        }
    }

    /// <summary>
    /// 项目中对应分部分项的分组
    /// </summary>
    public class ZjFaGroup
    {
        /// <summary>
        /// 分部分项清单集合
        /// </summary>
        public List<ZjFa> Items { get; set; } = new List<ZjFa>();

        /// <summary>
        /// 分部分项在项目建安费中的顺序
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// 分部分项编码
        /// </summary>
        public string Bm { get; set; }

        /// <summary>
        /// 分部分项名称
        /// </summary>
        public string Mc { get; set; }

        /// <summary>
        /// 分部分项单位
        /// </summary>
        public string Dw { get; set; }

        /// <summary>
        /// 在项目中查找
        /// </summary>
        /// <param name="tzhash"></param>
        /// <returns></returns>
        public ZjFa Find(int tzhash)
        {
            // Returns the first match or null.
            return this.Items.FirstOrDefault(p => p.QdTzHash == tzhash);
        }

        /// <summary>
        /// 在项目中查找，查找不到则创建
        /// </summary>
        /// <param name="tzhash"></param>
        /// <returns></returns>
        public ZjFa FindOrCreate(int tzhash,int dehash)
        {
            // Matches on both hashes, so the same tzhash with a different dehash adds a second
            // item. AddFaGroup keeps only one per tzhash.
            var find = this.Items.FirstOrDefault(p => p.QdTzHash == tzhash && p.DeHash == dehash);
            if(find == null)
            {
                find = new ZjFa() { DeHash = dehash, QdTzHash = tzhash, Score = 0 };
                this.Items.Add(find);
            }
            return find;
        }
    }

    /// <summary>
    /// 项目中对应分部分项分组集合
    /// </summary>
    public class ZjFaGroups : HashCacheBase<ZjFaGroup>
    {

    }
}
