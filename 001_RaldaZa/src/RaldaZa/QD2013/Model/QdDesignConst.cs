namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The prefixes of the codes the program gives to bills it designs itself (see QdBmUtils):
    /// "Y" and the kind (原 original, 新 new, 补充 supplementary) before the ration number. No
    /// prefix begins with another, so QdBmUtils' order of checks only ranks the kinds.
    /// </summary>
    public static class QdDesignConst
    {
        /// <summary>新定额编码 (a new ration's code)</summary>
        public const string YZgjsKxQdbm = "Y0XGJSKX";

        /// <summary>原定额编码 (an original ration's code)</summary>
        public const string YzgjsKxQdbm = "Y0YGJSKX";

        /// <summary>补充定额编码 (a supplementary ration's code)</summary>
        public const string BcZgjsKxQdbm = "Y0BCGJSKX";

        /// <summary>原管材 (original pipe material), 材质选择</summary>
        public const string YGczxzKxQdbm = "Y0YGCZXZKX";

        /// <summary>原管材 (original pipe material), 规范选择</summary>
        public const string YGfzxzKxQdbm = "Y0YGFZXZKX";

        /// <summary>补充管材 (supplementary pipe material), 材质选择</summary>
        public const string BcGczxzKxQdbm = "Y0BCGCZXZKX";

        /// <summary>补充管材 (supplementary pipe material), 规范选择</summary>
        public const string BcGfzxzKxQdbm = "Y0BCGFZXZKX";

        /// <summary>原管材 (original pipe material)</summary>
        public const string YGKxQdbm = "Y0YGKX";

        /// <summary>补充管材 (supplementary pipe material)</summary>
        public const string BcGKxQdbm = "Y0BCGKX";

        /// <summary>The left part of a new code for 管理道岗 (GetYbhLeft).</summary>
        public const string YZgjsKxQdbm_Gldg = YZgjsKxQdbm + "GLDG";

        /// <summary>The left part of a supplementary code for 管理道岗 (GetYbhLeft).</summary>
        public const string BcZgjsKxQdbm_Gldg = BcZgjsKxQdbm + "GLDG";
    }
}
