/*
 * Enums and one small internal class for the document model. They cover the kinds of package file,
 * the ways a new document is set up, a software identity record and the kinds of stored element.
 * Display labels come from the Description attributes where a member has one.
 */
namespace RaldaZa.QD2013.Model
{
    public enum JPackageItemType
    {
        [System.ComponentModel.Description("未知文件")]
        UnKnow,
        [System.ComponentModel.Description("计价文件")]
        JjFile,
        [System.ComponentModel.Description("信息价文件")]
        XxjFile,
        [System.ComponentModel.Description("配置文件")]
        Config,
    }

    public enum NewDocKind
    {
        None,
        Template,
        FileTemplate,
        Transition,
        // The kinds of new project Document.OnAfterNewDocument sets up.
        NewGc,
        NewGc_fw,
        NewGcCat01,
        NewGcCat02,
        NewGcCat03,
        NewGcCat04,
        NewGcCat05,
        NewGcDxEx,
        NewGcYd,
        NewGcDzy,
        NewGcShlywws,
        NewGcDz_zhsy,
        NewGcDzSxzjy,
        NewGcDalrenorBudget,
        NewGcDalrenorBudgetEx,
        NewGcDalrenorBudget_GCCheck,
    }

    /// <summary>
    /// Three strings and no behaviour; being internal, only this assembly can see it.
    /// </summary>
    internal class SoftWareIdent
    {
        internal string GcVer;
        internal string Ver;
        internal string Ident;
    }

    /// <summary>
    /// Without [Flags], each value is a separate code: CA (5) is not All (1) combined with Kzj (4),
    /// and Sq (2) and SQ (9) are separate members, as are Kzj (4) and KZJ (8).
    /// </summary>
    public enum StoreElementType
    {
        [System.ComponentModel.Description("")]
        None = 0,
        [System.ComponentModel.Description("")]
        All = 1,
        [System.ComponentModel.Description("审前")]
        Sq = 2,
        [System.ComponentModel.Description("控制价")]
        Kzj = 4,
        CA = 5,
        DeHsLogType = 6,
        Jcc = 7,
        KZJ = 8,
        SQ = 9,
        XmMc = 10,
        XmType = 11,
        ZHDJFyType = 12,
        各专业汇总自身专业项 = 13,
    }
}
