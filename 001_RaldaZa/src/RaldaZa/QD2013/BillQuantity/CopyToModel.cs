namespace RaldaZa.QD2013.BillQuantity
{
    /// <summary>
    /// 复制项目时的匹配条件 (位标志, int: an item keeps its condition as a number, -1 for none), FxFb/JscsFb 为单选按钮对应的组合
    /// </summary>
    public static class CopyCondition
    {
        /// <summary>编码相同</summary>
        public const int Code = 1;
        /// <summary>名称相同</summary>
        public const int Name = 2;
        /// <summary>单位相同</summary>
        public const int Unit = 4;
        /// <summary>不复制计算式</summary>
        public const int NoExpr = 8;
        /// <summary>按起始字匹配</summary>
        public const int StartWord = 16;
        /// <summary>名称含关键字</summary>
        public const int HitWordForName = 32;
        /// <summary>编码含关键字</summary>
        public const int HitWordForCode = 64;
        /// <summary>编码, 名称, 单位三项全匹配</summary>
        public const int ThreeFullMatch = 128;
        /// <summary>按工具材料关键字匹配</summary>
        public const int ToolMaterKeyWord = 256;
        /// <summary>分部分项: 编码, 名称, 单位三项全匹配</summary>
        public const int FxFb = Code | Name | Unit | ThreeFullMatch;
        /// <summary>技术措施: 名称, 单位及工具材料关键字</summary>
        public const int JscsFb = Name | Unit | ToolMaterKeyWord;
    }

    /// <summary>
    /// 复制项目的匹配设置; the Is*Equation flags are derived from Condition by CopyProjectDataForm
    /// </summary>
    public class CopyToModel
    {
        public int Condition { get; set; }

        public bool IsCodeEquation { get; set; }

        public bool IsNameEquation { get; set; }

        public bool IsUnitEquation { get; set; }

        public bool IsExpEquation { get; set; }

        public bool IsToolMaterEquation { get; set; }

        public bool IsStartWordEquation { get; set; }

        public bool IsHitWordEquationForName { get; set; }

        public bool IsHitWordEquationForCode { get; set; }

        public bool IsThreeMatchEquation { get; set; }

        /// <summary>
        /// 起始字/关键字
        /// </summary>
        public string KeyWord { get; set; }
    }
}
