/*
 * Defines the menu commands bound by [Cmd] names. Five export commands share one pipeline. First
 * they require a sheet view and seed ExportParas with the document's file name and G2017. They let
 * FjdzExportOptionsSettings edit it, mostly require a FinalResult='min' row from XjFjDz弹窗, and
 * export the ztb data. Then they copy the budget report's first table, blank column defaults,
 * usually ask for QbOptions, set a mode and pass both to ExportGuideline. The other commands set a
 * read-only password, open helper forms, or, when PackageSets.DatabaseHasSaved, open the package's
 * 清单3Form view to edit its cx_fjdz_blhzsj settings, then save, recalculate and close it.
 */
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.Security;
using RaldaZa.Framework.Core.MBFile;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Plug;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.QdViewShare.Check;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using static QdWorkSpace.AppAction.报警管理系统;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Microsoft.ApplicationBlocks.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting.Contexts;
using ICSharpCode.SharpZipLib.Core;
using NPOI.SS.Util;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// The 工料机 export. Unlike the 定额 exports below, it blanks the default of every column, asks for
    /// no QbOptions and uses mode yslclj.
    /// </summary>
    [Cmd("工程.导出导则")]
    internal sealed class 导出导则 : BaseFjDzExportAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            IDocumentView activeView = this.GetActiveView(workspace);
            // Only a sheet view exposes the Document whose FileName names the export. Any other
            // view gets a hint, and the command returns a null memento, so there is nothing to
            // undo.
            if (!(activeView is ISheetViewBase))
            {
                AppMessageBox.ShowHintMessage("当前活动视图不支持OEM格式导出！");
                return null;
            }
            ISheetViewBase activeSheetView = (ISheetViewBase)activeView;
            // Seeds only the file name and the standard version G2017. Every other field keeps its
            // language default until the dialog sets it.
            ExportParas paras = new ExportParas
            {
                FileName = activeSheetView.Document.FileName,
                DzVer = "G2017"
            };
            FjdzExportOptionsSettings dialog = new FjdzExportOptionsSettings();
            dialog.Paras = paras;
            dialog.ShowDialog();
            // If the dialog closes without Saved, the command ends before the version check, so no
            // data is exported or read.
            if (!dialog.Saved)
            {
                return null;
            }
            // Takes the dialog's Paras back, which need not be the object passed in. Every later
            // step uses only this value.
            paras = dialog.Paras;
            // The capability check: the 福建电子标书 data must contain at least one row whose
            // FinalResult is 'min'. With none, the user is warned and nothing is exported.
            if (!new XjFjDz弹窗().GetDatasByProName("福建电子标书").Select("FinalResult='min'").Any())
            {
                AppMessageBox.ShowWarningMessage("根据福建目前的电子标书标准，您的软件版本不支持工料机导出，请下载最新的福建2017专业计价软件");
                return null;
            }
            // Runs before GetBudgetReportData, which reads the report data for the same file name.
            MainSystemWorkspace.ExportZtbData(paras.FileName, "工料机");
            DataSet ds = QwFjdzCommon.GetBudgetReportData(paras.FileName);
            // Copy() makes a separate table with the same schema and rows, so the default changes
            // below leave the DataSet's own table as it was.
            DataTable dt = ds.Tables[0].Copy();
            foreach (DataColumn dc in dt.Columns)
            {
                // A default affects only rows added to dt later. Rows already in the table keep
                // their values.
                dc.DefaultValue = "";
            }
            paras.Mode = "yslclj";
            return ExportGuideline(paras, dt);
        }
    }
    internal sealed class 导出导则1 : BaseFjDzExportAction
    {
        /// <summary>
        /// Filled only by the constructor below. The three fields are exposed only through these
        /// private properties.
        /// </summary>
        private ExportParas exportParas;
        private Stream excelExportStream;
        private RaldaZa.QD2013.QDCommon.Interface.IReportBuilder reportBuilder;
        private ExportParas Params
        {
            get
            {
                return this.exportParas;
            }
            set
            {
                this.exportParas = value;
            }
        }
        private Stream ExcelExportStream
        {
            get
            {
                return this.excelExportStream;
            }
            set
            {
                this.excelExportStream = value;
            }
        }
        private RaldaZa.QD2013.QDCommon.Interface.IReportBuilder ReportBuilder
        {
            get
            {
                return this.reportBuilder;
            }
            set
            {
                this.reportBuilder = value;
            }
        }

        // Methods
        public 导出导则1(RaldaZa.QD2013.QDCommon.Interface.IReportBuilder builder, ExportParas paras, Stream stream)
        {
            // Stores the three arguments exactly as given; none of them is checked for null.
            this.ReportBuilder = builder;
            this.Params = paras;
            this.ExcelExportStream = stream;
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return null;
        }
    }


    /// <summary>
    /// The same checks as 导出导则, then a 定额 table and QbOptions are prepared and the exchange file is
    /// written with this command's mode (yslv1) and options.
    /// </summary>
    [Cmd("工程.投标报价")]
    internal sealed class 导出福建省电子数据交换导则 : BaseFjDzExportAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            IDocumentView activeView = this.GetActiveView(workspace);
            if (!(activeView is ISheetViewBase))
            {
                AppMessageBox.ShowHintMessage("当前活动视图不支持OEM格式导出！");
                return null;
            }
            ISheetViewBase activeSheetView = (ISheetViewBase)activeView;
            ExportParas paras = new ExportParas
            {
                FileName = activeSheetView.Document.FileName,
                DzVer = "G2017"
            };
            FjdzExportOptionsSettings dialog = new FjdzExportOptionsSettings();
            dialog.Paras = paras;
            dialog.ShowDialog();
            if (!dialog.Saved)
            {
                return null;
            }
            paras = dialog.Paras;
            if (!new XjFjDz弹窗().GetDatasByProName("福建电子标书").Select("FinalResult='min'").Any())
            {
                AppMessageBox.ShowWarningMessage("按照福建目前的电子标书要求，您的软件版本与少二、三级定额,不支持G2017导出");
                return null;
            }
            MainSystemWorkspace.ExportZtbData(paras.FileName, "定额");
            DataSet ds = QwFjdzCommon.GetBudgetReportData(paras.FileName);
            DataTable dt = ds.Tables[0].Copy();
            foreach (DataColumn dc in dt.Columns)
            {
                // Three kinds of column keep their current default: the two fbdwh keys, sl_Key,
                // and any name in XjXmmcExclude. Every other column gets ''. For example, the
                // sl_Key column keeps its default, while an ordinary text column gets ''.
                if (dc.ColumnName == MainSystemWorkspace.fbdwh_Key || dc.ColumnName == MainSystemWorkspace.dfbdwh_Key)
                    continue;
                if (!(dc.ColumnName == constStr.sl_Key || XjXmmcExclude.Contains(dc.ColumnName)))
                    dc.DefaultValue = "";
            }

            // Code 9 selects this command's variant of the QbOptions dialog. If IsNull reports no
            // options, for example because the dialog was dismissed, the command stops before
            // writing.
            RaldaZa.QD2013.QDBusiness.Qb.QbOptions qbOption = QDBusiness.Utils.QbOptionsDlg.ShowIt(9);
            if (qbOption.IsNull())
                return null;
            paras.QbOptions = qbOption;
            paras.Mode = "yslv1";
            // The file is written with this export's own mode and options, at the path already asked.
            return ExportGuideline(paras, dt);
        }
    }
    /// <summary>
    /// Same pipeline as 导出福建省电子数据交换导则, but with QbOptions dialog code 10 and mode yslv2.
    /// </summary>
    [Cmd("工程.招标控制价(公布用)")]
    internal sealed class 导出招标控制价 : BaseFjDzExportAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            IDocumentView activeView = this.GetActiveView(workspace);
            if (!(activeView is ISheetViewBase))
            {
                AppMessageBox.ShowHintMessage("当前活动视图不支持OEM格式导出！");
                return null;
            }
            ISheetViewBase activeSheetView = (ISheetViewBase)activeView;
            ExportParas paras = new ExportParas
            {
                FileName = activeSheetView.Document.FileName,
                DzVer = "G2017"
            };
            FjdzExportOptionsSettings dialog = new FjdzExportOptionsSettings();
            dialog.Paras = paras;
            dialog.ShowDialog();
            if (!dialog.Saved)
            {
                return null;
            }
            paras = dialog.Paras;
            if (!new XjFjDz弹窗().GetDatasByProName("福建电子标书").Select("FinalResult='min'").Any())
            {
                AppMessageBox.ShowWarningMessage("按照福建目前的电子标书要求，您的软件版本与少二、三级定额,不支持G2017导出");
                return null;
            }
            MainSystemWorkspace.ExportZtbData(paras.FileName, "定额");
            DataSet ds = QwFjdzCommon.GetBudgetReportData(paras.FileName);
            DataTable dt = ds.Tables[0].Copy();
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName == MainSystemWorkspace.fbdwh_Key || dc.ColumnName == MainSystemWorkspace.dfbdwh_Key)
                    continue;
                if (!(dc.ColumnName == constStr.sl_Key || XjXmmcExclude.Contains(dc.ColumnName)))
                    dc.DefaultValue = "";
            }

            RaldaZa.QD2013.QDBusiness.Qb.QbOptions qbOption = QDBusiness.Utils.QbOptionsDlg.ShowIt(10);
            if (qbOption.IsNull())
                return null;
            paras.QbOptions = qbOption;
            paras.Mode = "yslv2";
            return ExportGuideline(paras, dt);
        }
    }
    /// <summary>
    /// Despite the class name, this command is bound to 工程.预算造价(评标用). The command 工程.投标报价 is bound
    /// to 导出福建省电子数据交换导则. This one uses QbOptions dialog code 0 and mode yslv3.
    /// </summary>
    [Cmd("工程.预算造价(评标用)")]
    internal sealed class 投标报价 : BaseFjDzExportAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            IDocumentView activeView = this.GetActiveView(workspace);
            if (!(activeView is ISheetViewBase))
            {
                AppMessageBox.ShowHintMessage("当前活动视图不支持OEM格式导出！");
                return null;
            }
            ISheetViewBase activeSheetView = (ISheetViewBase)activeView;
            ExportParas paras = new ExportParas
            {
                FileName = activeSheetView.Document.FileName,
                DzVer = "G2017"
            };
            FjdzExportOptionsSettings dialog = new FjdzExportOptionsSettings();
            dialog.Paras = paras;
            dialog.ShowDialog();
            if (!dialog.Saved)
            {
                return null;
            }
            paras = dialog.Paras;
            if (!new XjFjDz弹窗().GetDatasByProName("福建电子标书").Select("FinalResult='min'").Any())
            {
                AppMessageBox.ShowWarningMessage("按照福建目前的电子标书要求，您的软件版本与少二、三级定额,不支持G2017导出");
                return null;
            }
            MainSystemWorkspace.ExportZtbData(paras.FileName, "定额");
            DataSet ds = QwFjdzCommon.GetBudgetReportData(paras.FileName);
            DataTable dt = ds.Tables[0].Copy();
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName == MainSystemWorkspace.fbdwh_Key || dc.ColumnName == MainSystemWorkspace.dfbdwh_Key)
                    continue;
                if (!(dc.ColumnName == constStr.sl_Key || XjXmmcExclude.Contains(dc.ColumnName)))
                    dc.DefaultValue = "";
            }

            RaldaZa.QD2013.QDBusiness.Qb.QbOptions qbOption = QDBusiness.Utils.QbOptionsDlg.ShowIt(0);
            if (qbOption.IsNull())
                return null;
            paras.QbOptions = qbOption;
            paras.Mode = "yslv3";
            return ExportGuideline(paras, dt);
        }
    }
    /// <summary>
    /// Same pipeline with QbOptions dialog code 8 and mode yslv4, plus one extra step. After the
    /// version check it shows frmXjXzxzQDTZZT and stops unless dialogResultIsOk is set.
    /// </summary>
    [Cmd("工程.招标清单(公布用)")]
    internal sealed class 工程量清单 : BaseFjDzExportAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            IDocumentView activeView = this.GetActiveView(workspace);
            if (!(activeView is ISheetViewBase))
            {
                AppMessageBox.ShowHintMessage("当前活动视图不支持OEM格式导出！");
                return null;
            }
            ISheetViewBase activeSheetView = (ISheetViewBase)activeView;
            ExportParas paras = new ExportParas
            {
                FileName = activeSheetView.Document.FileName,
                DzVer = "G2017"
            };
            FjdzExportOptionsSettings dialog = new FjdzExportOptionsSettings();
            dialog.Paras = paras;
            dialog.ShowDialog();
            if (!dialog.Saved)
            {
                return null;
            }
            paras = dialog.Paras;
            if (!new XjFjDz弹窗().GetDatasByProName("福建电子标书").Select("FinalResult='min'").Any())
            {
                AppMessageBox.ShowWarningMessage("按照福建目前的电子标书要求，您的软件版本与少二、三级定额,不支持G2017导出");
                return null;
            }
            frmXjXzxzQDTZZT frm = new frmXjXzxzQDTZZT();
            frm.ShowDialog();
            if (frm.dialogResultIsOk == false)
                return null;
            MainSystemWorkspace.ExportZtbData(paras.FileName, "定额");
            DataSet ds = QwFjdzCommon.GetBudgetReportData(paras.FileName);
            DataTable dt = ds.Tables[0].Copy();
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName == MainSystemWorkspace.fbdwh_Key || dc.ColumnName == MainSystemWorkspace.dfbdwh_Key)
                    continue;
                if (!(dc.ColumnName == constStr.sl_Key || XjXmmcExclude.Contains(dc.ColumnName)))
                    dc.DefaultValue = "";
            }

            RaldaZa.QD2013.QDBusiness.Qb.QbOptions qbOption = QDBusiness.Utils.QbOptionsDlg.ShowIt(8);
            if (qbOption.IsNull())
                return null;
            paras.QbOptions = qbOption;
            paras.Mode = "yslv4";
            return ExportGuideline(paras, dt);
        }
    }
    /// <summary>
    /// QbOptions dialog code 7 and mode yslv5. frmXjXzxzQDTZZT follows the options dialog directly,
    /// with no XjFjDz弹窗 check in between, and paras is taken back from the options dialog only
    /// after that form returns OK.
    /// </summary>
    [Cmd("工程.招标清单(含定额)(公布用)")]
    internal sealed class 招标清单 : BaseFjDzExportAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            IDocumentView activeView = this.GetActiveView(workspace);
            if (!(activeView is ISheetViewBase))
            {
                AppMessageBox.ShowHintMessage("当前活动视图不支持OEM格式导出！");
                return null;
            }
            ISheetViewBase activeSheetView = (ISheetViewBase)activeView;
            ExportParas paras = new ExportParas
            {
                FileName = activeSheetView.Document.FileName,
                DzVer = "G2017"
            };
            FjdzExportOptionsSettings dialog = new FjdzExportOptionsSettings();
            dialog.Paras = paras;
            dialog.ShowDialog();
            if (!dialog.Saved)
            {
                return null;
            }
            // If this form is dismissed without OK, the options chosen in the first dialog are
            // dropped along with the command.
            frmXjXzxzQDTZZT frm = new frmXjXzxzQDTZZT();
            frm.ShowDialog();
            if (frm.dialogResultIsOk == false)
                return null;
            paras = dialog.Paras;
            MainSystemWorkspace.ExportZtbData(paras.FileName, "定额");
            DataSet ds = QwFjdzCommon.GetBudgetReportData(paras.FileName);
            DataTable dt = ds.Tables[0].Copy();
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName == MainSystemWorkspace.fbdwh_Key || dc.ColumnName == MainSystemWorkspace.dfbdwh_Key)
                    continue;
                if (!(dc.ColumnName == constStr.sl_Key || XjXmmcExclude.Contains(dc.ColumnName)))
                    dc.DefaultValue = "";
            }

            RaldaZa.QD2013.QDBusiness.Qb.QbOptions qbOption = QDBusiness.Utils.QbOptionsDlg.ShowIt(7);
            if (qbOption.IsNull())
                return null;
            paras.QbOptions = qbOption;
            paras.Mode = "yslv5";
            return ExportGuideline(paras, dt);
        }
    }

    #region kkk
    [Cmd("工程.设置工程只读密码")]
    public class 设置工程只读密码 : DocumentWorkspaceAction
    {
        // Fields
        private bool isDefault;

        // Methods
        public 设置工程只读密码()
        {
            // Both constructors only record isDefault, which is read only through the private
            // IsDefault property.
            this.isDefault = true;
        }

        public 设置工程只读密码(bool isDefault)
        {
            this.isDefault = isDefault;
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var document = workspace.Document;
            // The read-only password is kept as the project's read-only encryption info
            // (ReadOnlycCryptInfo, the password's MD5), as 工程.设置密码 keeps the project's own: a
            // project with one asks for the old read-only password before a new one is taken.
            RaldaZa.Framework.Core.RcCryptInfo cryptInfo = document.ReadOnlycCryptInfo;
            // isNew is true when the document has no read-only info or its info is empty. That
            // flag is passed to the form as its new-or-change mode.
            bool isNew = cryptInfo == null || cryptInfo.IsEmpty();
            string password = null;
            // The callback checks a typed old password against the stored info. password is filled
            // by reference, and nothing on the document changes unless the form returns true.
            if (RaldaZa.Framework.UIBase.ChangeOrNewPasswordForm.ChangeOrNewPassword(isNew, ref password, old => cryptInfo.CheckPwd(old)))
            {
                // Replaces the old info with a new Sample-level RcCryptInfo built from the new
                // password. The two dirty flags make the project count as modified, and the change
                // is only kept once the project is saved, which the message asks for.
                document.ReadOnlycCryptInfo = new RaldaZa.Framework.Core.RcCryptInfo(password, RaldaZa.Framework.Core.RcCryptLv.Sample);
                document.DirtyFlags.DocDataChanged = true;
                document.DirtyFlags.Dirty = true;
                System.Windows.Forms.MessageBox.Show(@"设置成功！请保存工程文件以使您的设置生效。");
            }
            return null;
        }

        // Properties
        private bool IsDefault
        {
            get
            {
                return this.isDefault;
            }
            set
            {
                this.isDefault = value;
            }
        }
    }

    [Cmd("清单说明")]
    public class 清单说明 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // Hands this command's Server and IsRegistered to a new 清单说明1, which then runs on the
            // same workspace.
            清单说明1 qdsm1 = new 清单说明1()
            {
                Server = base.Server,
                IsRegistered = base.IsRegistered
            };
            qdsm1.PerformAction(appWorkspace);
        }
    }
    [Cmd("系统用户补充定额")]
    public class 用户补充定额 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // Does nothing unless the package database has been saved.
            if (PackageSets.DatabaseHasSaved)
            {
                // Gives a fresh TreeViewEx an empty start state: info is empty, counters are 0,
                // flags are false and every data table is null. PackageSets.XjQdk serves as both
                // the library and the policy label, and the qdk code is fixed.
                TreeViewEx Texd = new TreeViewEx();
                Texd.info = "";
                Texd.strQdk = PackageSets.XjQdk;
                Texd.KrkCode = "福建2017安装-新.qdk";
                Texd.sfs = 0;
                Texd.sqt = 0;
                Texd.fdz = 0;
                Texd.fzj = 0;
                Texd.fter = 0;
                Texd.dttGljg = null;
                Texd.labelPolicy = PackageSets.XjQdk;
                Texd.Name = "labelPolicy";
                Texd.dialogResultIsOk = false;
                Texd.dtGljg = null;
                Texd.dttAzzbj = null;
                Texd.dttAqwmsg = null;
                Texd.dttAzbsssf = null;
                Texd.dttDj = null;
                Texd.dttDjTreeID = null;
                Texd.dttDjTreeID0 = null;
                Texd.dttGclx = null;
                Texd.dttj2upm = null;
                Texd.dttJsgczqsf = null;
                Texd.dttKqja = null;
                Texd.dttKqjb = null;
                Texd.dttKqjc = null;
                Texd.dttLbcs = null;
                Texd.dttTsqje = null;
                Texd.dttAllj2upm = null;
                Texd.dttLzhf = null;
                Texd.dttZczzjdj = null;
                Texd.checkCharOk = false;

                // A tab named xx, holding a property grid on a new Quota3, is added to the tree's
                // tab control before the node search and the button handler run.
                TabPage aa = new TabPage();
                aa.Text = "xx";
                aa.Padding = new System.Windows.Forms.Padding(3);
                Texd.tabControlAll.TabPages.Add(aa);
                var bb1 = Texd.findQdData("");
                var bb2 = Texd.findFbfxData("");
                PropertyGridControl prop = new PropertyGridControl();
                prop.SelectedObject = new Quota3();
                Label lbInformation = new Label();
                aa.Controls.Add(prop);
                Texd.FindNodeByHsh(5);
                Texd.showSaveBz(2);
                // b1_Click is called directly with a null sender and null args. Whatever text it
                // leaves in info is then copied into lbInformation.
                Texd.b1_Click(null, null);
                lbInformation.Text = Texd.info;
            }
        }
    }
    [Cmd("定额说明")]
    public class 定额说明 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            var f = new frmxjDeleteQD();
            // SetUse(0) must run before ShowDialog so the form opens in this mode. The call blocks
            // until the form closes.
            f.SetUse(0);
            f.ShowDialog();
        }
    }
    [Cmd("系统基础数据维护")]
    public partial class 系统基础数据维护 : AppWorkspaceAction
    {
        // Methods
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // Opens the package's project through 打开清单 and shows it in a 清单3Form view. ProjectType
            // '22' reads cx_fjdz_blhzsj and its default tables; every other type reads the _fcz
            // tables. Either branch then marks the view's data as edited and saves its state.
            if (PackageSets.DatabaseHasSaved)
            {
                frmNewDocForm qdForm;
                Document need;
                xjFjDz服务器操作Expansion.打开清单(out qdForm, out need);
                var Texd = AppDocumentWorkspace.CreateView(need, "清单3Form") as IView;

                if (Texd.Document.ProjectType == "22")
                {
                    frmxjDeleteQD f = null;
                    // Points the shared PackageSets.ZrptConnection at the opened document's
                    // database. Every query that follows uses it.
                    PackageSets.ZrptConnection = PackageSets.GetConnectionString(Texd.Document.ConnectionString);
                    // Rows are ordered by szdy. The tables below chosen by gljgID are subsets of
                    // this one. When no row matches, they get a new empty table, so the form never
                    // receives null for them. For example, with no xjAqpx row, dt10 is empty.
                    var dt = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection, CommandType.Text, "select * from [cx_fjdz_blhzsj] order by szdy").Tables[0];

                    // Each id is selected twice: once to test whether any row exists, and once to
                    // build the table with sql2Dt.
                    var dt1 = dt.Select("gljgID='xjgczt'").Any() ? dt.Select("gljgID='xjgczt'").sql2Dt() : new DataTable();
                    var dt2 = dt.Select("gljgID='xjjztzfzj'").Any() ? dt.Select("gljgID='xjjztzfzj'").sql2Dt() : new DataTable();
                    var dt3 = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection,
                    CommandType.Text, string.Format("select * from cx_qd_xsyhj_default ")).Tables[0];
                    var dt4 = dt.Select("gljgID='xjUpm2w'").Any() ? dt.Select("gljgID='xjUpm2w'").sql2Dt() : new DataTable();
                    var dt5 = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection,
                         CommandType.Text, string.Format("select * from cx_qd_clxhlb ")).Tables[0];
                    var dt6 = dt.Select("gljgID='xjAllj2upm'").Any() ? dt.Select("gljgID='xjAllj2upm'").sql2Dt() : new DataTable();
                    var dt7 = dt.Select("gljgID='xjlzhf'").Any() ? dt.Select("gljgID='xjlzhf'").sql2Dt() : new DataTable();
                    var dt8 = dt.Select("gljgID='xjsbshf'").Any() ? dt.Select("gljgID='xjsbshf'").sql2Dt() : new DataTable();
                    var dt9 = dt.Select("gljgID='xjAnwmj'").Any() ? dt.Select("gljgID='xjAnwmj'").sql2Dt() : new DataTable();
                    var dt10 = dt.Select("gljgID='xjAqpx'").Any() ? dt.Select("gljgID='xjAqpx'").sql2Dt() : new DataTable();
                    var dt11 = dt.Select("gljgID='xja2z'").Any() ? dt.Select("gljgID='xja2z'").sql2Dt() : new DataTable();
                    f = new frmxjDeleteQD("基础表", "", new object[] { dt, dt1, dt2 }, new object[] { dt3, dt4, dt5 }, null,
                        new object[] { dt6, dt7, dt8 }, new object[] { dt9, dt10, dt11 }, "");
                    f.ShowDialog();

                    // Runs after the form closes, in this order. Type 22 uses xjUpm6 here, while
                    // other types use xjUpm6FtJ. The message asks the user to reopen and
                    // recalculate, because nothing is recalculated here.
                    xjUpm2jUpm4();
                    xjUpm5();
                    xjUpm6();
                    XjGpsbUpm();
                    MessageBox.Show("设置完成！请打开文件重新计算。");
                }
                else
                {
                    frmxjDeleteQD f = null;
                    PackageSets.ZrptConnection = PackageSets.GetConnectionString(Texd.Document.ConnectionString);
                    var dt = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection, CommandType.Text, "select * from [cx_fjdz_blhzsj_fcz] order by szdy").Tables[0];

                    var dt1 = dt.Select("gljgID='xjgczt'").Any() ? dt.Select("gljgID='xjgczt'").sql2Dt() : new DataTable();
                    var dt2 = dt.Select("gljgID='xjjztzfzj'").Any() ? dt.Select("gljgID='xjjztzfzj'").sql2Dt() : new DataTable();
                    var dt3 = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection,
                    CommandType.Text, string.Format("select * from cx_qd_xsyhj_default_fcz ")).Tables[0];
                    var dt4 = dt.Select("gljgID='xjUpm2w'").Any() ? dt.Select("gljgID='xjUpm2w'").sql2Dt() : new DataTable();
                    var dt5 = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection,
                         CommandType.Text, string.Format("select * from cx_qd_clxhlb_fcz ")).Tables[0];
                    var dt6 = dt.Select("gljgID='xjAllj2upm'").Any() ? dt.Select("gljgID='xjAllj2upm'").sql2Dt() : new DataTable();
                    var dt7 = dt.Select("gljgID='xjlzhf'").Any() ? dt.Select("gljgID='xjlzhf'").sql2Dt() : new DataTable();
                    var dt8 = dt.Select("gljgID='xjsbshf'").Any() ? dt.Select("gljgID='xjsbshf'").sql2Dt() : new DataTable();
                    var dt9 = dt.Select("gljgID='xjAnwmj'").Any() ? dt.Select("gljgID='xjAnwmj'").sql2Dt() : new DataTable();
                    var dt10 = dt.Select("gljgID='xjAqpx'").Any() ? dt.Select("gljgID='xjAqpx'").sql2Dt() : new DataTable();
                    var dt11 = dt.Select("gljgID='xja2z'").Any() ? dt.Select("gljgID='xja2z'").sql2Dt() : new DataTable();
                    f = new frmxjDeleteQD("基础表", "", new object[] { dt, dt1, dt2 }, new object[] { dt3, dt4, dt5 }, null,
                        new object[] { dt6, dt7, dt8 }, new object[] { dt9, dt10, dt11 }, "");
                    f.ShowDialog();

                    xjUpm2jUpm4();
                    xjUpm5();
                    xjUpm6FtJ();
                    XjGpsbUpm();
                    MessageBox.Show("设置完成！请打开文件重新计算。");
                }
                (Texd as frmNewDocForm).QdBase.hasEdit = true;
                (Texd as frmNewDocForm).SaveViewState();
            }
        }
    }
    [Cmd("系统计算器")]
    public partial class 系统计算器 : AppWorkspaceAction
    {
        // Methods
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            if (PackageSets.DatabaseHasSaved)
            {
                frmNewDocForm qdForm;
                Document need;
                xjFjDz服务器操作Expansion.打开清单(out qdForm, out need);
                // Later steps cast this view to frmNewDocForm, so the 清单3Form view must be one.
                // Otherwise those casts yield null.
                var Texd = AppDocumentWorkspace.CreateView(need, "清单3Form") as IView;
                // Selects the 单位工程 node before Quota2Form is initialised from the view.
                Texd.FindNodeByHsh(new FilterTreeNode(new SelectNodeRule(2)
                {
                    Paras = new
                    {
                        Value = 0,
                        Text = "单位工程",
                    }
                }));
                Quota2Form quota2Form = new Quota2Form();
                quota2Form.Init(Texd);
                DialogResult dr = quota2Form.ShowDialog();
                // Keeps the tree from before the dialog so it can be put back on the view if the
                // refresh below is declined.
                ProjectTree qdTree = (Texd as frmNewDocForm).QdBase.ProEditorObj.ProjectTree;
                // Only a Yes result applies settings. Any other result re-saves, recalculates and
                // closes the view without writing anything.
                if (dr == DialogResult.Yes)
                {
                    string sql = string.Format("select * from [cx_fjdz_blhzsj] order by szdy");
                    DataTable gljgTable = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection, CommandType.Text, sql).Tables[0];
                    foreach (DataRow gljgRow in gljgTable.Rows)
                    {
                        string expr = gljgRow[constStr.gljgID_Key] as string;
                        // Five rows get the name sdy:sn in black on white: those whose gljgID is
                        // xjgczt, xjjztzfzj, xjUpm2w, xjUpm2 or xjUpm3. For example, sdy A and sn
                        // B give A:B. Every other row gets an empty name and is shown gray on
                        // gainsboro.
                        if (!(((expr != "xjgczt") && (expr != "xjjztzfzj")) && ((expr != "xjUpm2w") && (expr != "xjUpm2") && (expr != "xjUpm3"))))
                        {
                            gljgRow["SNameCol"] = gljgRow["sdy"] + ":" + gljgRow["sn"];
                            gljgRow["ForeColor"] = "Black";
                            gljgRow["BackColor"] = "White";
                            continue;
                        }
                        gljgRow["SNameCol"] = "";
                        gljgRow["ForeColor"] = "Gray";
                        gljgRow["BackColor"] = "Gainsboro";
                    }

                    xjtsqjejg.Init(gljgTable);
                    xjtsqjejg.ShowDialog();
                    // Commits the dialog's edits to the rows before UpdateGljgType reads the table
                    // and reports its two change flags.
                    gljgTable.AcceptChanges();
                    xjFjDz服务器操作Expansion.UpdateGljgType(gljgTable, out bool gljgTypeChanged, out bool tsqjchanged);


                    // On a link-type change, OK saves, recalculates, moves to 封面, renames the tree
                    // to constStr.DL, refreshes, then saves and recalculates again. Cancel
                    // restores the old tree and closes the view, ending the command before any
                    // setting below is written.
                    if (gljgTypeChanged)
                    {
                        if (MessageBox.Show("有单位工程计算关联方式发生调整，本地保存并刷新！", "消息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            Document need2 = Texd.Document;
                            PackageSets.StateInformation = "保存修改";
                            Texd.CodeUnit.SetHasModified();
                            Texd.SaveViewState();
                            Texd.CalByAll(false);
                            Texd.FindNodeByHsh(new FilterTreeNode(new SelectNodeRule(2)
                            {
                                Paras = new
                                {
                                    Value = 0,
                                    Text = "封面",
                                }
                            }));
                            (Texd as frmNewDocForm).QdBase.ProjectTree.TagStr = constStr.DL;
                            (Texd as frmNewDocForm).QdBase.ProEditorObj.ProjectTree.TreeItems[0].ProName = constStr.DL;
                            Texd.CodeUnit.SetHasModified();
                            Texd.FormView.RefreshForm();
                            Texd.Redirect();
                            PackageSets.StateInformation = "保存修改";
                            Texd.SaveViewState();
                            Texd.CalByAll(true);
                        }
                        else
                        {
                            (Texd as frmNewDocForm).QdBase.ProjectTree = qdTree;
                            AppForm.App.UncheckForm();
                            AppForm.App.UncheckFormMdi();
                            (Texd as frmNewDocForm).Close();
                            return;
                        }
                    }

                    xjFjDz服务器操作Expansion xjdoc = new xjFjDz服务器操作Expansion();
                    xjdoc.FromView = Texd;
                    // 字段替换 runs on a helper bound to this view, before the settings table is read
                    // again.
                    xjdoc.字段替换();

                    // Re-runs the same query after 字段替换, so each row changed below comes from this
                    // fresh table rather than from gljgTable.
                    DataTable newTable = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection, CommandType.Text, sql).Tables[0];
                    #region GljgXmmc
                    // Indexing [0] needs a row with this gljgID. Without one, it throws
                    // IndexOutOfRangeException and none of the later settings is written.
                    DataRow row5 = newTable.Select("gljgID='XjUpm5'")[0];
                    row5["textBox14"] = textBox14.Text;
                    row5["xzFjSz"] = gljgTable.Rows.IndexOf(row5) + "|" + row5["textBox14Label"] + row5["textBox14Unit"] + "</br>" + row5["textBox14"];
                    xjUpm5();
                    #endregion
                    #region GljgGczt
                    DataRow row = newTable.Select("gljgID='XjGczt'")[0];
                    DataRow rowOld = gljgTable.Select("gljgID='XjGczt'")[0];
                    row["textBox33"] = textBox33.Text;
                    row["textBox12"] = textBox12.Text;
                    row["textBox15"] = textBox15.Text;
                    row["textBox9"] = textBox9.Text;
                    row["textBox24"] = textBox24.Text;
                    row["textBox19"] = textBox19.Text;
                    row["textBox34"] = textBox34.Text;
                    row["textBox35"] = textBox35.Text;
                    // The text is the row index and a bar, then, for each of the eight fields, its
                    // label and unit, '</br>' and its value, with the fields joined by '</br>'.
                    // For example, index 3, label L, unit m and value 5 start it as 3|Lm</br>5.
                    row["xzFjSz"] = gljgTable.Rows.IndexOf(rowOld) + "|" + row["textBox33Label"] + row["textBox33Unit"] + "</br>" + row["textBox33"] + "</br>" + row["textBox12Label"] + row["textBox12Unit"] + "</br>" + row["textBox12"] + "</br>" + row["textBox15Label"] + row["textBox15Unit"] + "</br>" + row["textBox15"] + "</br>" + row["textBox9Label"] + row["textBox9Unit"] + "</br>" + row["textBox9"] + "</br>" + row["textBox24Label"] + row["textBox24Unit"] + "</br>" + row["textBox24"] + "</br>" + row["textBox19Label"] + row["textBox19Unit"] + "</br>" + row["textBox19"] + "</br>" + row["textBox34Label"] + row["textBox34Unit"] + "</br>" + row["textBox34"] + "</br>" + row["textBox35Label"] + row["textBox35Unit"] + "</br>" + row["textBox35"];
                    try
                    {
                        double db;
                        // textBox33 is copied to textBox6 only when it parses as a number and is
                        // neither empty nor the exact text '0'. For example, '0.0' passes, while
                        // '0' and 'abc' do not.
                        if (row["textBox33"].ToString() != "0" && row["textBox33"].ToString() != "" && row["textBox33"].ToString() != null && double.TryParse(row["textBox33"].ToString(), out db))
                        {
                            row["textBox6"] = row["textBox33"];
                            // The update has no WHERE clause, so TextBox6 is set on every row of
                            // cx_fjdz_blhzsj. The XjGczt rows are then re-read to update both PV
                            // ranges.
                            string sqlUpd = "update cx_fjdz_blhzsj set TextBox6=@textBox6";
                            SqlHelper.ExecuteNonQuery(PackageSets.ZrptConnection, CommandType.Text, sqlUpd, new SqlParameter("@textBox6", row[constStr.textBox6_Key]));

                            DataTable dtRf = SqlHelper.ExecuteDataset(PackageSets.ZrptConnection, CommandType.Text, string.Format("select * from [cx_fjdz_blhzsj] where gljgID='{0}'", constStr.XjGczt)).Tables[0];
                            new PvRangeServices(PackageSets.ZrptConnection).UpdateXsyhPv(dtRf);
                            new PvRangeServices(PackageSets.ZrptConnection).UpdateClxhlbPv(dtRf);
                        }
                    }
                    catch { }
                    // Runs after the block above whatever its outcome, because exceptions there
                    // are caught with no handling.
                    xjGczt();
                    #endregion
                    #region gljgUpm4
                    DataRow row1 = newTable.Select("gljgID='XjUpm4'")[0];
                    row1["textBox30"] = textBox30.Text;
                    row1["textBox22"] = textBox22.Text;
                    // The two fields are joined with '<br>', while each label and value is still
                    // joined with '</br>'.
                    row1["zczzjdj1"] = gljgTable.Rows.IndexOf(row1) + "|" + row1["textBox30Label"] + row1["textBox30Unit"] + "</br>" + row1["textBox30"] + "<br>" + row1["textBox22Label"] + row1["textBox22Unit"] + "</br>" + row1["textBox22"];
                    xjUpm2jUpm4();
                    #endregion
                    #region gljgUpm6
                    DataRow row2 = newTable.Select("gljgID='XjUpm6'")[0];
                    row2["textBox7"] = textBox7.Text;
                    row2["zczzjdj1"] = gljgTable.Rows.IndexOf(row2) + "|" + row2["textBox7Label"] + row2["textBox7Unit"] + "</br>" + row2["textBox7"];
                    xjUpm6();
                    #endregion
                    #region gljgUpm6FtJ
                    DataRow row6_1 = newTable.Select("gljgID='XjUpm6FtJ'")[0];
                    row6_1["textBox8"] = textBox8.Text;
                    row6_1["textBox2"] = textBox2.Text;
                    row6_1["zczzjdj1"] = gljgTable.Rows.IndexOf(row6_1) + "|" + row6_1["textBox8Label"] + row6_1["textBox8Unit"] + "</br>" + row6_1["textBox8"] + "<br>" + row6_1["textBox2Label"] + row6_1["textBox2Unit"] + "</br>" + row6_1["textBox2"];
                    xjUpm6FtJ();
                    #endregion
                    #region Gljggpsb
                    DataRow row7 = newTable.Select("gljgID='XjGpsb'")[0];
                    // The XjGpsb values are fixed at 0, 3 and 3 rather than read from text boxes.
                    row7["textBox11"] = "0";
                    row7["textBox46"] = "3";
                    row7["textBox45"] = "3";
                    row7["zczzjdj1"] = gljgTable.Rows.IndexOf(row7) + "|" + row7["textBox11Label"] + row7["textBox11Unit"] + "</br>" + row7["textBox11"] + "</br>" + row7["textBox46Label"] + row7["textBox46Unit"] + "</br>" + row7["textBox46"] + "</br>" + row7["textBox45Label"] + row7["textBox45Unit"] + "</br>" + row7["textBox45"];
                    XjGpsbUpm();
                    #endregion
                    ProjectTree qdTree1 = (Texd as frmNewDocForm).QdBase.ProEditorObj.ProjectTree;
                    // Copies each gljgTable row's own zczzjdj1 text into its SName column. This
                    // changes only the in-memory table.
                    foreach (DataRow row4 in gljgTable.Rows)
                        row4[constStr.SName_Key] = row4["zczzjdj1"];
                    // Same save, recalculate, 封面 and rename sequence as the confirmed branch
                    // above. Afterwards the tree read just before is put back, the view is closed
                    // and the user is told it is done.
                    PackageSets.StateInformation = "保存修改";
                    Texd.CodeUnit.SetHasModified();
                    Texd.SaveViewState();
                    Texd.CalByAll(false);

                    Texd.FindNodeByHsh(new FilterTreeNode(new SelectNodeRule(2)
                    {
                        Paras = new
                        {
                            Value = 0,
                            Text = "封面",
                        }
                    }));
                    (Texd as frmNewDocForm).QdBase.ProjectTree.TagStr = constStr.DL;
                    (Texd as frmNewDocForm).QdBase.ProEditorObj.ProjectTree.TreeItems[0].ProName = constStr.DL;
                    Texd.CodeUnit.SetHasModified();
                    Texd.FormView.RefreshForm();
                    Texd.Redirect();
                    PackageSets.StateInformation = "保存修改";
                    Texd.SaveViewState();
                    Texd.CalByAll(true);
                    (Texd as frmNewDocForm).QdBase.ProjectTree = qdTree1;
                    AppForm.App.UncheckForm();
                    AppForm.App.UncheckFormMdi();
                    (Texd as frmNewDocForm).Close();
                    MessageBox.Show("设置完成！");
                }
                else
                {
                    // Re-saves and recalculates without changing any setting, then restores the
                    // original tree and closes the view. The message explains how to stop the
                    // prompt.
                    Texd.CodeUnit.SetHasModified();
                    Texd.SaveViewState();
                    Texd.CalByAll(false);
                    (Texd as frmNewDocForm).QdBase.ProjectTree.TagStr = constStr.DL;
                    Texd.CodeUnit.SetHasModified();
                    Texd.FormView.RefreshForm();
                    Texd.Redirect();
                    PackageSets.StateInformation = "保存修改";
                    Texd.SaveViewState();
                    Texd.CalByAll(true);
                    (Texd as frmNewDocForm).QdBase.ProjectTree = qdTree;
                    AppForm.App.UncheckForm();
                    AppForm.App.UncheckFormMdi();
                    (Texd as frmNewDocForm).Close();
                    MessageBox.Show("设置未修改，提示：如果想关掉提示，请把文本框清空或者手动输入英文状态的0。");
                }
            }
            // Without a package database's project (its units' settings above) it is the program's calculator.
            else
            {
                // A new 多功能计算器 runs on the same workspace.
                new 多功能计算器().PerformAction(appWorkspace);
            }
        }
    }
    #endregion
}
