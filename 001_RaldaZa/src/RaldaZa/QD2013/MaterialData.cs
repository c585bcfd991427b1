/*
 * One material record, filled from a table row or a data reader through a single column-lookup
 * delegate. Each column is read by name and converted leniently, so a column the source lacks, or
 * a null or DBNull value, leaves an empty string or 0 instead of throwing. Beside the library
 * columns it carries fields set by other code: resource-composition strings, content-item data,
 * price-source data and two member lists. UpdateDjBySqsh derives DJ from the pre-tax and after-tax
 * prices, and SetPriceLastValue takes a snapshot of DJ.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 材料数据:材料库的一行(编号、名称、单位、规格、类别、数量与各种单价)
    /// </summary>
    public class MaterialData : IMaterialData
    {
        /// <summary>
        /// The component list handed out by GetMaterials; it starts empty and the same instance is
        /// always returned, so callers fill it in place.
        /// </summary>
        private readonly List<IMaterialData> _materials = new List<IMaterialData>();

        public MaterialData()
        {
        }

        /// <summary>
        /// 由材料表的一行生成;行中没有的列保持默认值
        /// </summary>
        public MaterialData(DataRow dr)
            : this(name => dr.Table.Columns.Contains(name) ? dr[name] : null)
        {
        }

        /// <summary>
        /// 由读取器的当前行生成;读取器中没有的列保持默认值
        /// </summary>
        public MaterialData(IDataReader dr)
            : this(name => HasColumn(dr, name) ? dr[name] : null)
        {
        }

        /// <summary>
        /// Both public constructors pass a delegate that gives null for a missing column, so each
        /// property falls back to its default. For example, if DJ is DBNull, ToStr gives an empty
        /// string, the parse fails and DJ becomes 0.
        /// </summary>
        private MaterialData(Func<string, object> value)
        {
            ID = ToInt(value("ID"));
            PYM = ToStr(value("PYM"));
            BH = ToStr(value("BH"));
            MC = ToStr(value("MC"));
            DW = ToStr(value("DW"));
            GG = ToStr(value("GG"));
            LB = ToStr(value("LB"));
            SL = ToDouble(value("SL"));
            DJ = ToDouble(value("DJ"));
            SQDJ = ToDouble(value("SQDJ"));
            SHDJ = ToDouble(value("SHDJ"));
            JJ = ToDouble(value("JJ"));
            SQJJ = ToDouble(value("SQJJ"));
            SHJJ = ToDouble(value("SHJJ"));
            CKJ = ToDouble(value("CKJ"));
            PP = ToStr(value("PP"));
            CLINFOBH = ToStr(value("CLINFOBH"));
            FDJ = ToStr(value("FDJ"));
            CC = ToStr(value("CC"));
            BHSFDJ = ToStr(value("BHSFDJ"));
            BZ = ToStr(value("BZ"));
            Gyfs = ToStr(value("Gyfs"));
            Idx = ToInt(value("Idx"));
        }

        public int ID { get; set; }
        public string PYM { get; set; }
        public string BH { get; set; }
        public string MC { get; set; }
        public string DW { get; set; }
        public string GG { get; set; }
        public string LB { get; set; }
        public double SL { get; set; }
        public double DJ { get; set; }
        public double SQDJ { get; set; }
        public double SHDJ { get; set; }
        public double JJ { get; set; }
        public double SQJJ { get; set; }
        public double SHJJ { get; set; }
        public string PP { get; set; }
        public string CLINFOBH { get; set; }
        public string FDJ { get; set; }
        public string CC { get; set; }
        public string BHSFDJ { get; set; }
        public int Idx { get; set; }
        public double CKJ { get; set; }
        public string BZ { get; set; }
        public string Gyfs { get; set; }

        /// <summary>
        /// 定额库人材机组成表(ID、PARENT_ID、CLID、CLTYPE、CLBH、CLMC、CLDW、RATE...)中的一行
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// These composition fields are kept as strings and are not set by the constructors.
        /// </summary>
        public string ParentId { get; set; }
        public string MaterialId { get; set; }
        public string MaterialType { get; set; }
        public string MaterialBh { get; set; }
        public string MaterialMc { get; set; }
        public string MaterialUnit { get; set; }
        public string MaterialRate { get; set; }
        public string MaterialXhgg { get; set; }
        public string MaterialYsjg { get; set; }
        public string MaterialSqjg { get; set; }
        public string MaterialArate { get; set; }
        public string MaterialRateStatus { get; set; }
        public string OriginalPrice { get; set; }
        public string Remark { get; set; }
        public string Flag { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// 含量项(HLItem)带来的材料信息
        /// </summary>
        public string MaterialCode { get; set; }
        public string MaterialName { get; set; }
        public string HlName { get; set; }
        public bool IsZl { get; set; }
        public bool IsMarketPrice { get; set; }
        public double Hl { get; set; }

        /// <summary>
        /// 组成本材料的材料(配合比、机械台班的组成)
        /// </summary>
        public IList<IMaterialData> GetMaterials()
        {
            return _materials;
        }

        /// <summary>
        /// 由税前、税后单价取单价:有税后单价取税后单价,否则取税前单价
        /// </summary>
        public void UpdateDjBySqsh()
        {
            // An after-tax price of exactly 0 counts as missing: with SHDJ 12.5 and SQDJ 11, DJ
            // becomes 12.5; with SHDJ 0, DJ becomes 11.
            DJ = SHDJ != 0 ? SHDJ : SQDJ;
        }

        /// <summary>
        /// A case-insensitive linear scan of the reader's field names, done once for each property
        /// the constructor reads.
        /// </summary>
        private static bool HasColumn(IDataReader dr, string name)
        {
            for (var i = 0; i < dr.FieldCount; i++)
            {
                if (string.Equals(dr.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private static string ToStr(object value)
        {
            // Null and DBNull both become an empty string, which the number converters then turn
            // into 0.
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        private static double ToDouble(object value)
        {
            double result;
            // The parse uses the current culture, so a numeric value turned into text and read
            // back round-trips in that culture; unparsable text gives 0.
            return double.TryParse(ToStr(value), out result) ? result : 0;
        }

        private static int ToInt(object value)
        {
            int result;
            // Text that is not a plain integer, such as "2.5", gives 0.
            return int.TryParse(ToStr(value), out result) ? result : 0;
        }

        /// <summary>
        /// A price record is split off no resource line and has no 尾分 or 调整主材 mark; it goes
        /// by its own category.
        /// </summary>
        public Model.HLItem Progeny { get { return null; } }
        public string Wf { get { return null; } }
        /// <summary>
        /// The effective category is always the record's own LB.
        /// </summary>
        public string EffectiveLb { get { return LB; } }
        public string TzZZC { get { return null; } }

        /// <summary>
        /// Price-library columns (xxjmx SJTM, bhscldj, JGM) kept with the material.
        /// </summary>
        public string SJTM { get; set; }
        public double bhsDJ { get; set; }
        public string JGM { get; set; }

        /// <summary>
        /// 按信息价来源取得的材料: 核心类别、损耗、市场单价、管理含量类型、工程类别
        /// </summary>
        public RaldaZa.QD2013.Data.Core.UnitPrice.CoreElement CoreDataType { get; set; }
        /// <summary>
        /// Set by price-source code, not by the constructors.
        /// </summary>
        public double Cl_SH { get; set; }
        public double Cl_SJDJ { get; set; }
        public double CL_Type { get; set; }
        public string CatalogName { get; set; }

        /// <summary>
        /// 标准成员价格与含量
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Material.Model.BzMemberPriceList BzMemberPrice { get; } = new RaldaZa.QD2013.Data.Core.Material.Model.BzMemberPriceList();
        /// <summary>
        /// Both member lists are created once with the object and cannot be replaced, only filled.
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Material.Model.BzMemberHlList BzMemberHl { get; } = new RaldaZa.QD2013.Data.Core.Material.Model.BzMemberHlList();

        /// <summary>
        /// 价格手工取自信息价来源
        /// </summary>
        public bool IsManualXxjSource { get; set; }

        /// <summary>
        /// 各价格字段设定后的单价(<see cref="SetPriceLastValue"/> 记下)
        /// </summary>
        public double PriceLastValue { get; private set; }

        /// <summary>
        /// 记下当前单价为最后的价格
        /// </summary>
        public void SetPriceLastValue()
        {
            // Later changes to DJ do not move this value until the method is called again.
            PriceLastValue = DJ;
        }
    }
}
