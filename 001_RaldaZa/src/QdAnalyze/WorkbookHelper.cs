using NPOI.SS.Formula;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;

namespace QdAnalyze
{
    /// <summary>
    /// Holds one NPOI workbook for a project, along with the paths of its cache files.
    /// </summary>
    public class WorkbookHelper
    {
        private IWorkbook Workbook
        {
            get;
            set;
        }

        private ZbProjectHelper _ZbPrjHelper
        {
            get;
            set;
        }

        private string _CacheFile;

        private string _TempCacheFile;

        public string CacheFile
        {
            get
            {
                return _CacheFile;
            }
        }

        public string TempCacheFile
        {
            get
            {
                return _TempCacheFile;
            }
        }

        private static readonly Regex VaRegex;

        public void DoLoad()
        {
        }

        public WorkbookHelper(ZbProjectHelper aZbProjectHelper)
        {
            _ZbPrjHelper = aZbProjectHelper;
            // The cache sits beside the executable as .wbk, but the temp copy goes under
            // TempPlugin in the current working directory, which may differ from the startup path.
            _CacheFile = System.Windows.Forms.Application.StartupPath + "\\" + _ZbPrjHelper.CacheFileName + ".wbk";
            _TempCacheFile = Environment.CurrentDirectory + "\\TempPlugin\\" + _ZbPrjHelper.CacheFileNameTemp + ".xlsx";
        }

        public Stream GetStream(bool aIspreview = false)
        {
            // With no loaded workbook, callers get null instead of a stream.
            if (Workbook == null)
            {
                return null;
            }
            MemoryStream memoryStream = new MemoryStream();
            Workbook.Write(memoryStream);
            return memoryStream;
        }

        public void LoadFile(string afilename)
        {
            // Cleared first, so a missing file or a failed parse leaves Workbook null rather than
            // the previously loaded one.
            Workbook = null;
            if (File.Exists(afilename))
            {
                try
                {
                    // FileShare.ReadWrite lets the open succeed while another process holds the
                    // file for writing.
                    using (FileStream stream = new FileStream(afilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        Workbook = WorkbookFactory.Create(stream);
                    }
                }
                catch
                {
                }
            }
        }

        static WorkbookHelper()
        {
            // The lazy match takes the shortest text after "Va" up to the next "d": "Vaxdyd"
            // captures "x".
            VaRegex = new Regex("Va(.+?)d");
        }
    }
}
