namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The kind of a project as the automatic conversion's repairs tell them apart (工程结算 sg, 联合结算 dxgc, dlghdw,
    /// ld, ldhz; 电网结算 zd, dwgc). A project of this program is a 工程结算 (sg), the first kind.
    /// </summary>
    public enum v_tjProjectkind
    {
        sg,
        dxgc,
        dlghdw,
        ld,
        ldhz,
        zd,
        dwgc
    }
}
