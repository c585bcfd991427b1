/*
 * ReportParameter bundles the context that one generation run shares among its reports.
 * ReportUtils forwards progress text to a static wait-dialog changer, and each of its helpers does
 * nothing while WaitDialog is null.
 */
using System;
using System.Windows.Forms;
using RaldaZa.Core;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Document;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Report.Xpf;
using RaldaZa.QD2013.Services;
using RaldaZa.QD2013.Services.Globle;
using RaldaZa.QD2013.Services.Management;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace RaldaZa.QD2013.Report.GenerateData
{
    public class ReportParameter : IDisposable
    {
        public GcCatalog FocusedNode { get; set; }
        public Model.Document Project { get; set; }
        public IDocumentWorkspace Workspace { get; set; }
        public BatchAdodbWrite dbWrite { get; set; }
        public PrintSetup PrintSetup { get; set; }
        public AuditOption AuditOption { get; set; }
        public string CurrentReportStyles { get; set; }

        #region IDisposable 成员

        public void Dispose()
        {
            // Only the workspace reference is cleared; the writer and the other members are left
            // as they are, and the workspace is not disposed.
            this.Workspace = null;
        }

        #endregion
    }

    public static class ReportUtils
    {
        public static IWaitDialogChanger WaitDialog { get; set; }

        public static void SetCaption(string caption)
        {
            if (WaitDialog != null)
            {
                WaitDialog.SetCaption3(caption);
            }
        }

        public static void SetDescription(string description)
        {
            if (WaitDialog != null)
            {
                WaitDialog.SetDescription(description);
            }
        }

        public static void Close()
        {
            if (WaitDialog != null)
            {
                WaitDialog.Close();
                // Clearing the reference makes later calls no-ops until a new changer is assigned.
                WaitDialog = null;
            }
        }
    }
}
