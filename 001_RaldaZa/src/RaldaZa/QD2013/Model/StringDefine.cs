namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Names of the extended properties a fee item keeps, and the marks read inside its numbers.
    /// The key names follow the properties that read them (BH, LX, CEXP are stored as such).
    /// </summary>
    public static class StringDefine
    {
        /// <summary>ABOU 标志: "YES" means the rate is taken exactly as given</summary>
        public const string ELEM_ABOU_ElemName = "ABOU";
        /// <summary>SZ编号 (written together with BH)</summary>
        public const string ELEM_SZ_ElemName = "SZ";
        /// <summary>费用类型</summary>
        public const string ELEM_FYLX_ElemName = "FYLX";
        /// <summary>是否自定义费率</summary>
        public const string ELEM_IsCustomFl_ElemName = "IsCustomFl";
        /// <summary>定额专业是否自定义费率</summary>
        public const string ELEM_OriIsCustomFl_ElemName = "OriIsCustomFl";
        /// <summary>定额费率</summary>
        public const string OriFL = "ORIFL";
        /// <summary>计算式 (the CExp property's key)</summary>
        public const string PROP_ElemCexp = "CEXP";
        /// <summary>名称</summary>
        public const string PROP_ElemCMC = "MC";
        /// <summary>费用计算式</summary>
        public const string PROP_ElemCFBJJSS = "FBJJSS";
        /// <summary>信息集合与预警系统中“费用类”的配置项 (name of the parent fee item)</summary>
        public const string FYLB_XXGHYQ_FYSZ = "费用设置";
        /// <summary>下标符号: a number is cut before it</summary>
        public const string FH_XB_KEData = "_";
        /// <summary>问号: marks the custom part of a number</summary>
        public const string WENHAO = "?";
    }
}
