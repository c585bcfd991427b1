using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// 清单价（清单项目）
    /// </summary>
    public class Qdx :ZjXmItem
    {
        /// <summary>
        /// 材估费汇总标识
        /// </summary>
        private string cgTag;

        /// <summary>
        /// 人工费汇总标识
        /// </summary>
        private string grTag;

        /// <summary>
        /// 机械费汇总标识
        /// </summary>
        private string thTag;

        /// <summary>
        /// 规则标识
        /// </summary>
        private string yzgj;

        /// <summary>
        /// 是否为经验值颠覆型
        /// </summary>
        private bool isJxtzxm;

        /// <summary>
        /// 项目定价方式
        /// </summary>
        private XmZjfs zjfs;

        /// <summary>
        /// 调整
        /// </summary>
        private string qdTz;

        /// <summary>
        /// 查看调整说明
        /// </summary>
        private string qdTzView;

        /// <summary>
        /// 人工汇总集合
        /// </summary>
        private List<Qdx> grhzList;

        /// <summary>
        /// 已装工机汇总集合
        /// </summary>
        private List<Qdx> yzgjList;

        /// <summary>
        /// 包含定额集合
        /// </summary>
        private List<Dex> dexs;

        /// <summary>
        /// 清单类型
        /// </summary>
        private XmListType qdType;

        /// <summary>
        /// 记录类型
        /// </summary>
        private string tag;
        
        /// <summary>
        /// 材估费汇总标识
        /// </summary>
        public string CgTag { get { return this.cgTag; } set { this.cgTag = value; } }

        /// <summary>
        /// 人工费汇总标识
        /// </summary>
        public string GrTag { get { return this.grTag; } set { this.grTag = value; } }

        /// <summary>
        /// 机械费汇总标识
        /// </summary>
        public string ThTag { get { return this.thTag; } set { this.thTag = value; } }

        /// <summary>
        /// 厅规工程取费规则(江西计价依据)
        /// </summary>
        public string Yzgj { get { return this.yzgj; } set { this.yzgj = value; } }

        /// <summary>
        /// 是否为经验值颠覆型
        /// </summary>
        public bool IsJxtzxm { get { return this.isJxtzxm; } set { this.isJxtzxm = value; } }

        /// <summary>
        /// 项目定价方式
        /// </summary>
        public XmZjfs ZJFS { get { return this.zjfs; } set { this.zjfs = value; } }

        /// <summary>
        /// 调整
        /// </summary>
        public string QdTz { get { return this.qdTz; } set { this.qdTz = value; } }

        /// <summary>
        /// 查看调整说明
        /// </summary>
        public string QdTzView { get { return this.qdTzView; } set { this.qdTzView = value; } }

        /// <summary>
        /// 人工汇总集合
        /// </summary>
        public List<Qdx> GrhzList { get { return this.grhzList; } set { this.grhzList = value; } }

        /// <summary>
        /// 已装工机汇总集合
        /// </summary>
        public List<Qdx> YzgjList { get { return this.yzgjList; } set { this.yzgjList = value; } }

        /// <summary>
        /// 包含定额集合
        /// </summary>
        public List<Dex> Dexs { get { return this.dexs; } set { this.dexs = value; } }

        /// <summary>
        /// 清单类型
        /// </summary>
        public XmListType QdType { get { return this.qdType; } set { this.qdType = value; } }

        /// <summary>
        /// 记录类型
        /// </summary>
        public string Tag { get { return this.tag; } set { this.tag = value; } }
        
        public Qdx()
        {
            // New items start with the Normal tag until a caller assigns another one.
            this.Tag = XmListTypeTag.Normal;
           
        }

        /// <summary>
        /// 定额哈希值（用于防重复）
        /// </summary>
        public string ZjHash { get { return GetHash(); } set { } }

        /// <summary>
        /// 定额哈希值（用于防重复）
        /// </summary>
        public string ZjDeHash { get { return GetDeHash(); } set { } }

        /// <summary>
        /// 获取定额哈希值
        /// </summary>
        /// <returns></returns>
        private string GetHash()
        {
            // The key is computed on every read, and assignments to ZjHash are discarded. It lists
            // the BH codes in list order, so the same items in a different order give a different
            // key. For example, codes "A" and "B" give "A,B", and an empty list gives "". Dexs
            // must be set first, because Select on a null list throws ArgumentNullException.
            return string.Join(",", this.Dexs.Select(x => x.BH));
        }

        /// <summary>
        /// 获取定额哈希值
        /// </summary>
        /// <returns></returns>
        private string GetDeHash()
        {
            // Prices are written with two decimals, in list order, using the current culture. For
            // example, 12.5 and 3 give "12.50,3.00". Prices that differ only past the second
            // decimal produce the same key.
            return string.Join(",", this.Dexs.Select(x => x.DJ.ToString("0.00")));
        }
        /// <summary>
        /// 获取清单（定额）拥有者
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static string GetYbh(string bm)
        {
            // An owner exists only when bm has at least two dots. A null bm throws.
            if (bm.Count(x => x == '.') >= 2)
            {
                // The owner is everything before the last dot. For example, "1.2.3" gives "1.2".
                return bm.Substring(0, bm.LastIndexOf('.'));
            }
            else
            {
                // With fewer than two dots, including an empty string, there is no owner. For
                // example, "1.2" gives "".
                return "";
            }
        }
    }

    /// <summary>
    /// 清单记录类型（Qdx.Tag 的取值）
    /// </summary>
    public static class XmListTypeTag
    {
        /// <summary>普通记录，新建清单的默认类型</summary>
        public const string Normal = "Normal";
    }
}
