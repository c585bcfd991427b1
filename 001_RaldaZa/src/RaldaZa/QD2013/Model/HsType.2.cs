/*
 * Conversion types numbered 1 to 43, each with a Description attribute.
 * HsUtils.GetXmlDehsLogCaption puts that description at the start of a logged conversion's
 * caption, so editing a description changes those captions. No member is 0, so default(HsType) has
 * no name.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public enum HsType : int
    {
        [Description("基本换算")]
        JbHs = 1,
        [Description("定额叠加")]
        DeDj = 2,
        [Description("插入换算")]
        CrHs = 3,
        [Description("肯定换算")]
        KdHs = 4,
        [Description("超高换算")]
        CgHs = 5,
        [Description("砼换算")]
        TonHs = 6,
        [Description("工日换算")]
        GrHs = 7,
        [Description("手动修改含量属性")]
        SdXs = 8,
        /// <summary>
        /// AddHl, DeleteHl and ReplaceHl (9 to 11) are the 材料 entries; the insert block has its own
        /// 材料 entry, InsertHl, at 33.
        /// </summary>
        [Description("增加材料")]
        AddHl = 9,
        [Description("删除材料")]
        DeleteHl = 10,
        [Description("替换材料")]
        ReplaceHl = 11,
        /// <summary>
        /// The add, delete and replace blocks list the same seven kinds in the same order, 7 apart:
        /// AddRg is 12, DeleteRg 19 and ReplaceRg 26, while InsertRg is 34 because InsertHl takes
        /// 33 first.
        /// </summary>
        [Description("增加人工")]
        AddRg = 12,
        [Description("增加主材")]
        AddZc = 13,
        [Description("增加机械")]
        AddJx = 14,
        [Description("增加半成品")]
        AddBcp = 15,
        [Description("增加商品砼")]
        AddSpt = 16,
        [Description("增加沥青砼")]
        AddLqt = 17,
        [Description("增加设备")]
        AddSb = 18,
        [Description("删除人工")]
        DeleteRg = 19,
        [Description("删除主材")]
        DeleteZc = 20,
        [Description("删除机械")]
        DeleteJx = 21,
        [Description("删除半成品")]
        DeleteBcp = 22,
        [Description("删除商品砼")]
        DeleteSpt = 23,
        [Description("删除沥青砼")]
        DeleteLqt = 24,
        [Description("删除设备")]
        DeleteSb = 25,
        [Description("替换人工")]
        ReplaceRg = 26,
        [Description("替换主材")]
        ReplaceZc = 27,
        [Description("替换机械")]
        ReplaceJx = 28,
        [Description("替换半成品")]
        ReplaceBcp = 29,
        [Description("替换商品砼")]
        ReplaceSpt = 30,
        [Description("替换沥青砼")]
        ReplaceLqt = 31,
        [Description("替换设备")]
        ReplaceSb = 32,
        [Description("插入材料")]
        InsertHl = 33,
        [Description("插入人工")]
        InsertRg = 34,
        [Description("插入主材")]
        InsertZc = 35,
        [Description("插入机械")]
        InsertJx = 36,
        [Description("插入半成品")]
        InsertBcp = 37,
        [Description("插入商品砼")]
        InsertSpt = 38,
        [Description("插入沥青砼")]
        InsertLqt = 39,
        [Description("插入设备")]
        InsertSb = 40,
        /// <summary>
        /// Values 41 to 43 stand outside the add, delete, replace and insert blocks.
        /// </summary>
        [Description("机械停滞")]
        MachineStagnated = 41,
        [Description("五支杆调整")]
        WzgTz = 42,
        [Description("地形系数调整")]
        DxxsTz = 43,
    }
}
