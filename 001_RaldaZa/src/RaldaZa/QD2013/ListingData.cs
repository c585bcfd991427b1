using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 一条清单的数据：编号、名称、单位（取自清单表的一行），所属分部分项，与同编号的各行
    /// </summary>
    public class ListingData
    {
        public ListingData(DataRow row)
        {
            ItemCode = row["BH"].ToString();
            ItemName = row["MC"].ToString();
            Unit = row["DW"].ToString();
        }

        public ListingData(string fbfx, DataRow row)
            : this(row)
        {
            Fbfx = fbfx;
        }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// 所属分部分项（表有 fbfx 列且不为空时）
        /// </summary>
        public string Fbfx { get; set; }

        public List<Listing> List { get; set; }

        /// <summary>
        /// 数据类型：清单
        /// </summary>
        public const string SJLX_QD = "清单";

        /// <summary>
        /// 从导航取得的清单（编号、名称另填）
        /// </summary>
        public ListingData()
        {
        }

        /// <summary>
        /// 数据类型（SJLX_QD 等）
        /// </summary>
        public string Type { get; set; }

        /// <summary> 方式 </summary>
        public int Mode { get; set; }

        /// <summary> 项目数量 </summary>
        public double Xmsl { get; set; }

        /// <summary> 关联计算数量 </summary>
        public double Gljsl { get; set; }

        /// <summary> The level code of the listing: its code. </summary>
        public string GetLevelCode()
        {
            return this.ItemCode;
        }

        /// <summary>
        /// The listings this one brings, by code: itself.
        /// </summary>
        public Dictionary<string, ListingData> GetListingDatas()
        {
            return new Dictionary<string, ListingData> { { this.ItemCode ?? "", this } };
        }
            /// <summary> 编号（同 ItemCode） </summary>
        public string Bh { get { return ItemCode; } set { ItemCode = value; } }

        /// <summary> 名称（同 ItemName） </summary>
        public string Name { get { return ItemName; } set { ItemName = value; } }

        /// <summary> 所属目录 </summary>
        public string KindId { get; set; }

        /// <summary> 所属目录的上级目录 </summary>
        public string ProKindId { get; set; }
    }
}
