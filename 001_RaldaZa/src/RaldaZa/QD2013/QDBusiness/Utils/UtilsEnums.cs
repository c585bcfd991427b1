using System;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public enum CsDzCheckErrorType
    {
        None,
        MissKeyword,
        FxBehindCs,
        NoCsCatalog,
        // The third-party budget (三方预算) definition of a bid file: defined wrongly (whether or not one exists),
        // defined legally but not for 5 (造价云) projects, or defined illegally for them.
        EXISTINCORRECT,
        NOTEXISTCORRECT,
        EXISTLEGALButNot5,
        EXISTILLEGALAnd5,
        NOTEXISTILLEGALAnd5,
    }

    /// <summary>
    /// Plus is 0, so a default SymbolType means Plus; the other operators are the single bits 1, 2
    /// and 4.
    /// </summary>
    [Flags]
    public enum SymbolType
    {
        [System.ComponentModel.Description("加")]
        Plus = 0,
        [System.ComponentModel.Description("减")]
        Minus = 1,
        [System.ComponentModel.Description("乘")]
        Multply = 2,
        [System.ComponentModel.Description("除")]
        Divsion = 4,
    }
}
