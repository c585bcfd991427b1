/*
 * Lists the kinds of ration conversion, each with a Chinese label in its Description. Values run
 * without a gap from 1 to 52, implicitly up to DxxsTz and explicitly after it.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Numbering starts at 1, so default(HsType), 0, matches no member; None is 49, so an unset
    /// field does not read as None.
    /// </summary>
    public enum HsType
    {
        /// <summary>
        /// The members with descriptions take 1 to 43 in declaration order (JbHs 1, DeDj 2, CrHs 3,
        /// and so on), so a member inserted among them renumbers every member after it up to
        /// DxxsTz.
        /// </summary>
        [System.ComponentModel.Description("基本换算")]
        JbHs = 1,
        [System.ComponentModel.Description("定额叠加")]
        DeDj,
        [System.ComponentModel.Description("插入换算")]
        CrHs,
        [System.ComponentModel.Description("肯定换算")]
        KdHs,
        [System.ComponentModel.Description("超高换算")]
        CgHs,
        [System.ComponentModel.Description("砼换算")]
        TonHs,
        [System.ComponentModel.Description("工日换算")]
        GrHs,
        [System.ComponentModel.Description("手动修改含量属性")]
        SdXs,
        /// <summary>
        /// The general material forms sit together: AddHl 9, DeleteHl 10, ReplaceHl 11. The
        /// per-resource adds follow from AddRg 12 to AddSb 18.
        /// </summary>
        [System.ComponentModel.Description("增加材料")]
        AddHl,
        [System.ComponentModel.Description("删除材料")]
        DeleteHl,
        [System.ComponentModel.Description("替换材料")]
        ReplaceHl,
        [System.ComponentModel.Description("增加人工")]
        AddRg,
        [System.ComponentModel.Description("增加主材")]
        AddZc,
        [System.ComponentModel.Description("增加机械")]
        AddJx,
        [System.ComponentModel.Description("增加半成品")]
        AddBcp,
        [System.ComponentModel.Description("增加商品砼")]
        AddSpt,
        [System.ComponentModel.Description("增加沥青砼")]
        AddLqt,
        [System.ComponentModel.Description("增加设备")]
        AddSb,
        /// <summary>
        /// The per-resource deletes run from 19 (DeleteRg) to 25 (DeleteSb), in the same resource
        /// order as the adds.
        /// </summary>
        [System.ComponentModel.Description("删除人工")]
        DeleteRg,
        [System.ComponentModel.Description("删除主材")]
        DeleteZc,
        [System.ComponentModel.Description("删除机械")]
        DeleteJx,
        [System.ComponentModel.Description("删除半成品")]
        DeleteBcp,
        [System.ComponentModel.Description("删除商品砼")]
        DeleteSpt,
        [System.ComponentModel.Description("删除沥青砼")]
        DeleteLqt,
        [System.ComponentModel.Description("删除设备")]
        DeleteSb,
        /// <summary>
        /// The per-resource replaces take 26 (ReplaceRg) to 32 (ReplaceSb).
        /// </summary>
        [System.ComponentModel.Description("替换人工")]
        ReplaceRg,
        [System.ComponentModel.Description("替换主材")]
        ReplaceZc,
        [System.ComponentModel.Description("替换机械")]
        ReplaceJx,
        [System.ComponentModel.Description("替换半成品")]
        ReplaceBcp,
        [System.ComponentModel.Description("替换商品砼")]
        ReplaceSpt,
        [System.ComponentModel.Description("替换沥青砼")]
        ReplaceLqt,
        [System.ComponentModel.Description("替换设备")]
        ReplaceSb,
        /// <summary>
        /// InsertHl is 33: it comes after the replaces, not beside AddHl, DeleteHl and ReplaceHl,
        /// and the per-resource inserts take 34 to 40.
        /// </summary>
        [System.ComponentModel.Description("插入材料")]
        InsertHl,
        [System.ComponentModel.Description("插入人工")]
        InsertRg,
        [System.ComponentModel.Description("插入主材")]
        InsertZc,
        [System.ComponentModel.Description("插入机械")]
        InsertJx,
        [System.ComponentModel.Description("插入半成品")]
        InsertBcp,
        [System.ComponentModel.Description("插入商品砼")]
        InsertSpt,
        [System.ComponentModel.Description("插入沥青砼")]
        InsertLqt,
        [System.ComponentModel.Description("插入设备")]
        InsertSb,
        [System.ComponentModel.Description("机械停滞")]
        MachineStagnated,
        [System.ComponentModel.Description("五支杆调整")]
        WzgTz,
        [System.ComponentModel.Description("地形系数调整")]
        DxxsTz,
        /// <summary>
        /// The explicit values pick up right after DxxsTz (43), so there is no gap or overlap;
        /// these members carry no Description.
        /// </summary>
        Add = 44,
        CommonXs = 45,
        Delete = 46,
        Gczl = 47,
        Insert = 48,
        None = 49,
        Replace = 50,
        clhzjy = 51,
        wcyjgchssm = 52,
    }
}
