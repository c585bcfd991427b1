/*
 * Static helpers for opening a document: LoadDocument reads a file inside a wait window and
 * reports errors, then runs post-load steps. BeSilence and NotBeSilence set and clear a
 * process-wide flag shared by all callers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Core;
using System.ServiceModel;
using DevExpress.XtraEditors.DXErrorProvider;
using RaldaZa.QD2013.Data;
using System.IO;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics.Eventing.Reader;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using RaldaZa.QD2013.Excel.Core;
using System.IO;
using RaldaZa.QD2013.Excel;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Linq;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Excel.Core;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.IO;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common;
using QB.Presentation.Common;

namespace RaldaZa.QD2013
{
    public static class WorkspaceUtils
    {
        /// <summary>
        /// A static field, so the setting is shared by every caller in the process until changed
        /// again.
        /// </summary>
        static bool _beSilence = false;

        public static void BeSilence()
        {
            _beSilence = true;
        }

        public static void NotBeSilence()
        {
            _beSilence = false;
        }

        public static Document LoadDocument(Control owner, string fileName)
        {
            Document document = null;
            String errorMsg = null;            
            // The file is read inside the wait window's callback; document and errorMsg are
            // captured so the result is visible after the window closes.
            WaitWindowUtil.Show(
                (sender, args) =>
                {
                    FileType? fileType = FileType.DryCost;
                    do 
                    {
                        try
                        {
                            var ext = System.IO.Path.GetExtension(fileName);
                            // Picks the first FileType whose GetExtension equals the extension
                            // returned by Path.GetExtension, which includes the leading dot.
                            fileType = EnumExtensions.AllEnumValues<FileType>().FirstOrDefault(p => p.GetExtension() == ext);
                            document = FileUtils.ReadFile(fileType.Value, System.IO.Path.GetDirectoryName(fileName), System.IO.Path.GetFileNameWithoutExtension(fileName));
                        }
                        catch (FileVersionException ex)
                        {
                            // The catch stops when the previous answer was Retry or QBforMSWord
                            // reports the exception state; otherwise it stores the user's
                            // Retry/Cancel answer in args.DialogResult.
                            if (args.DialogResult == DialogResult.Retry)
                                break;
                            
                            bool exceptionVisitState = QBforMSWord.GetDocumentExceptionState();
                            if (exceptionVisitState)
                                break;

                            args.DialogResult = MessageDxUtil.ShowRetryCancel(String.Format(Resources.FileVersionException, ex.CurrentVersion, ex.NewestVersion));
                        }
                        catch (System.Security.SecurityException ex)
                        {
                            // This message is held until the wait window has closed and is shown
                            // at the check below.
                            errorMsg = "文件已经过加密处理，请使用加密获取初始化的文件后再使用!";
                            break;
                        }
                        catch (Exception ex)
                        {
                            // Other failures are shown and logged at once, inside the callback,
                            // and leave document null.
                            MessageDxUtil.ShowError(Resources.LoadDocumentFailed + "\n" + ex.Message);
                            Log.WriteException(ex);
                            document = null;
                        }
                        // Every path through the body reaches a break, so the loop body runs once.
                        break;
                    }
                    while (true);
                }
            );

            if (errorMsg != null)
            {
                    MessageDxUtil.ShowError(Resources.LoadDocumentFailed + "\n" + errorMsg);
            }
            if (document != null)
            {
                // Only DryCost files pass the core record's values to PartWorkUtil, looked up
                // again from the file name.
                if (FileType.DryCost == FileUtils.GetFileType(fileName))
                {
                    PartWorkUtil.SetPartWork(fileName, document.CoreRecord.Values);
                }

                // Runs only for a document that loaded; its body is empty, so it has no effect on
                // the result.
                AfterLoadDocument(document);
            }

            return document;
        }

        public static void AfterLoadDocument(Document doc)
        {
            
        }
    }
}
