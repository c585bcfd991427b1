/*
 * Extension methods that run the export and import steps on a document's log while holding the
 * access object from document.GetAccess(), which is disposed when each call returns.
 */
namespace RaldaZa.QD2013.QDBusiness.RyjInfo
{
    using RaldaZa.QD2013.Lock;
    using RaldaZa.QD2013.Model;
    using ICSharpCode.SharpZipLib.Zip;
    using System;

    public static class RyjxxUtils
    {
        /// <summary>
        /// Without a time argument, the change record is looked up for the current time, and only
        /// when isAppendQdghsj is true.
        /// </summary>
        public static void AppendRyjxx(this Document document, bool isAppendQdghsj)
        {

            using (var access = document.GetAccess())
            {
                document.HdLogInfo.FindCreateAllForExport();
                if (isAppendQdghsj)
                {
                    document.HdLogInfo.FindCreateQdghsj(DateTime.Now);
                }

            }
        }
        public static void AppendRyjxx(this Document document, string useDateTime, bool isAppendQdghsj)
        {
            using (var access = document.GetAccess())
            {
                document.HdLogInfo.FindCreateAllForExport(useDateTime, isAppendQdghsj);
            }
        }

        public static void ToImportHdLog(this Document document)
        {
            using (var access = document.GetAccess())
            {
                document.HdLogInfo.ToImportHdLog();
            }
        }
    }
}
