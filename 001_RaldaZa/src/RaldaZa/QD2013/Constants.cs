using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The file extensions OpenFileAction sorts the opened files by. The project files of the current
    /// kind are read by the persistent adapter; the extensions named here take the compatibility
    /// path (CatalogData). Where the program already names an extension (FileExtension), it is used.
    /// </summary>
    public static class Constants
    {
        /// <summary>An older version's project file.</summary>
        public const string OLD_GC_FILE_EXTENTION_NAME = FileExtension.FcWj;

        /// <summary>工程文件 of the 2013 version (the open dialog's *.QDP).</summary>
        public const string GC_WORKBOOK_EXTENTION_NAME = ".QDP";

        /// <summary>模板 of the 2013 version (the open dialog's *.JT2013).</summary>
        public const string TEMPLATE_WORKBOOK_EXTENTION_NAME = ".JT2013";

        /// <summary>模板 of the older version (the open dialog's *.JT60).</summary>
        public const string TEMPLATE_WORKBOOK_EXTENTION_NAME_OLD = ".JT60";

        /// <summary>混合模式的工程文件 (the open dialog's *.QDZ).</summary>
        public const string MIX_MODEL_FILE_EXTENTION_NAME = ".QDZ";

        /// <summary>压缩的工程文件 (the open dialog's *.zip).</summary>
        public const string ZIP_EXTENTION_NAME = ".zip";

        /// <summary>结算（加工）文件, whose open copy blocks opening it again.</summary>
        public const string JG_EXTENTION_NAME = ".jg";

        /// <summary>The ending of a file written where a project could not be saved correctly.</summary>
        public const string ERROR_PATH = ".err";

        /// <summary>工程材料指标 file of the new kind.</summary>
        public const string NEW_GCCLZB_Ext = ".gcclzb";

        /// <summary>What 工程.一键检查 says when the check finds no problem.</summary>
        public const string RESULT_CHECK_SUCCESS = "检查完成，没有发现问题！";

        /// <summary>
        /// The program's stored option lists; MORI holds the options (选项) by name (MC) with their values.
        /// </summary>
        public static class Repository
        {
            public static System.Collections.Generic.List<MoriItem> MORI { get; } = new System.Collections.Generic.List<MoriItem>();
        }

        /// <summary>
        /// An option of the program: its name (MC) and value.
        /// </summary>
        public class MoriItem
        {
            public string MC { get; set; }
            public string Value { get; set; }
        }
    }
}
