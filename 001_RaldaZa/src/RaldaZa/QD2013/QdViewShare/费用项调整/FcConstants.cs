using System.Drawing;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The names and colours the fee adjustment (费用项调整) pages share: the comparison trees' column
    /// field names, the cell colours of each kind of difference, and the tips shown in a cell.
    /// </summary>
    public static class FcConstants
    {
        public const string Column_Chose = "ColumnChose";
        public const string Column_ID = Column_Chose;
        public const string Column_Children = "ColumnChildren";
        public const string Column_Result = "ColumnResult";
        public const string Column_ZYXM = "ColumnZYXM";
        public const string Column_ZBQD = "ColumnZBQD";
        public const string Column_ZBQD_KZJ = "ColumnZBQD";
        public const string Column_ZBBM = "ColumnZBBM";
        public const string Column_TBQD = "ColumnTBQD";
        public const string Column_TBBH = "ColumnTBBH";
        public const string Column_TBMC = "ColumnTBMC";
        public const string Column_TBTZ = "ColumnTBTZ";
        public const string Column_TBDW = "ColumnTBDW";
        public const string Column_TBSL = "ColumnTBSL";
        public const string Column_TBDJ = "ColumnTBDJ";
        public const string Column_TBHJ = "ColumnTBHJ";
        public const string Column_KZJSL = "ColumnKZJSL";
        public const string Column_KZJDJ = "ColumnKZJDJ";
        public const string Column_KZJHJ = "ColumnKZJHJ";

        /// <summary>
        /// The kinds of difference a cell's colour text stands for (MatchResult reads them back).
        /// </summary>
        public const string ProjectItemNameColor = "名称";
        public const string ProjectItemFeatureColor = "特征";
        public const string ProjectItemUnitColor = "单位";
        public const string ProjectItemQuantitiesColor = "数量";
        public const string ProjectItemPriceColor = "单价";
        public const string ProjectItemTotalColor = "合价";

        public const string Tips_BidQdMissing = "控制价文件中无此清单";
        public const string Tips_TbqdCreate = "新增清单";
        public const string Tips_TbqdLose = "清单缺失";

        /// <summary>
        /// Whether a row's choose cell is ticked as soon as it is drawn; off, so only the user ticks.
        /// </summary>
        public static bool AutoCommitClerK = false;

        public static readonly Color ColorForKongbai = Color.White;
        public static readonly Color WordColorForKongbai = Color.Black;
        public static readonly Color ColorForMNE = Color.MistyRose;
        public static readonly Color WordColorForMNE = Color.DarkRed;
        public static readonly Color ColorForMissing = Color.LightGray;
        public static readonly Color WordColorForMissing = Color.DimGray;
        public static readonly Color ColorForItemName = Color.LightYellow;
        public static readonly Color WordColorForItemName = Color.DarkGoldenrod;
        public static readonly Color ColorForItemFeatureText = Color.LightYellow;
        public static readonly Color WordColorForItemFeatureText = Color.DarkGoldenrod;
        public static readonly Color ColorForItemUnit = Color.LightCyan;
        public static readonly Color WordColorForItemUnit = Color.DarkCyan;
        public static readonly Color ColorForItemQuantities = Color.LightCyan;
        public static readonly Color WordColorForItemQuantities = Color.DarkCyan;
        public static readonly Color ColorForItemPrice = Color.MistyRose;
        public static readonly Color WordColorForItemPrice = Color.Red;
        public static readonly Color ColorForItemTotal = Color.MistyRose;
        public static readonly Color WordColorForItemTotal = Color.Red;
        public static readonly Color ColorForTxdp = Color.Honeydew;
    }
}
