namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The extensions of the program's project files (see Document.IsSqGc and ToSqState). No
    /// extension ends another, so a file's extension names its kind.
    /// </summary>
    public static class FileExtension
    {
        /// <summary>工程文件 (送审)</summary>
        public const string Document_Ex = ".gcwj";

        /// <summary>工程文件, the normal (uncompressed) form</summary>
        public const string Document_Ex_Norm = ".gcwjn";

        /// <summary>结算调整报告</summary>
        public const string JSTZBG = ".jstzbg";

        /// <summary>工程费用文件, first form</summary>
        public const string GCFEX1 = ".gcfex1";

        /// <summary>工程费用文件, second form</summary>
        public const string GCFEX2 = ".gcfex2";

        /// <summary>An older version's project file, read as one of the current kind.</summary>
        public const string FcWj = ".fcwj";

        /// <summary>The document's material price cache (ZcxxCacheFile).</summary>
        public const string DocumentZcxx = ".zcxx";

        /// <summary>The document's control price cache (ZbkzjCacheFile).</summary>
        public const string DocumentZbkzj = ".zbkzj";
    }

    /// <summary>
    /// The names of a project file's cached copies.
    /// </summary>
    public static class qdfacacheex
    {
        /// <summary>
        /// Appended to a project file's extension for its control price (控制价) copy (see
        /// Document.ToKzjState).
        /// </summary>
        public const string backupExtname_normal = "k";
    }
}
