/*
 * Runs the bid-file export dialog. GetInstance caches a form in _curForm. The constructor stores
 * the workspace, its Document and the report builder, then runs Init, which builds the
 * archive-version list, selects the mode and derives a default file name and .KZJ path from the
 * document. tbCheck and ModeChange keep the tick boxes in step with the path text, the file-name
 * box and the mode buttons. btnOK normalises the path, writes export flags into the document's
 * properties and runs CheckZzCsCat, whose result can turn the designer's OK into Cancel. Callers
 * then read the choices through GetOption and GetParams, and ChangeCbrCheckForTb rewrites a GB2312
 * key=value file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.Check;
using RaldaZa.QD2013.WorkSpace.AppAction;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013.QDCommon.Interface;
using RaldaZa.Framework.Core.Serialization.Json;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    using DzBb = RaldaZa.QD2013.QDBusiness.DzFileFormat;

    /// <summary>
    /// Export dialog for bid files. GetInstance hands out one shared instance. btnOK and btnCancel
    /// carry DialogResults from the designer, so their click handlers only adjust or override that
    /// result.
    /// </summary>
    public class 招投标导出窗口 : Form, IAutoCheck
    {
        /// <summary>
        /// Set true at the start of Init and false just before Init's trailing checks.
        /// </summary>
        private bool _initing = false;
        /// <summary>
        /// Captured once in the constructor. ResetLock writes this same value back to the
        /// workspace's IsLockByDzExport.
        /// </summary>
        private readonly bool _hasQbLock;
        // 记录报表生成器
        private readonly IReportBuilder reportBuilder;
        /// <summary>
        /// Backing value of KZJFilePath. GetParams passes it on as ReportPath, so it is independent
        /// of whatever tbPath shows.
        /// </summary>
        private string _kZJFilePath;
        /// <summary>
        /// Recomputed on every KZJFilePath assignment, so it records whether the file existed at
        /// that moment and is not refreshed later.
        /// </summary>
        private bool _isKZJValid;
        private readonly bool _isZzMode;
        /// <summary>
        /// Read once from the document's properties in the constructor. The constructor uses it to
        /// lock both quantity-file boxes.
        /// </summary>
        private readonly bool _IsXMFxfMode;

        #region Private fields

        #region PropertyRelated

        #region Mode
        /// <summary>
        /// Any value other than Tbbj or Zbqd maps to Zbszj, in both directions. Setting a mode
        /// other than Tbbj checks a button wired to ModeChange, which resets the file name and the
        /// check boxes. rbtBid has no handler.
        /// </summary>
        private string Mode
        {
            get
            {
                // rbtBid is tested first, then rbtCallBid. When neither is checked, including when
                // rbtBidZZ is, the result is Zbszj.
                return rbtBid.Checked ? ReportMode.Tbbj : rbtCallBid.Checked ? ReportMode.Zbqd : ReportMode.Zbszj;
            }
            set
            {
                // Checked raises CheckedChanged only when its value actually changes, so assigning
                // the mode already selected triggers no ModeChange. Choosing Tbbj unchecks the
                // other button, whose ModeChange call sees Checked false and does nothing.
                if (value == ReportMode.Tbbj)
                    rbtBid.Checked = true;
                else if (value == ReportMode.Zbqd)
                    rbtCallBid.Checked = true;
                else
                    rbtBidZZ.Checked = true;
            }
        }
        #endregion


        /// <summary>
        /// Cancel sets this to Stream.Null, which reads as empty and discards writes.
        /// </summary>
        public System.IO.Stream ExcelExportStream { get; set; }
        
        private string FileName
        {
            get
            {
                // This is the short name from the file-name box, not the full path. GetOption
                // copies it into Path.
                return tbFileName.Text;
            }
        }

        private string SavePath
        {
            get
            {
                // This is the full path text from tbPath. btnPath_Click prefers its folder as the
                // dialog's start folder.
                return tbPath.Text;
            }
        }

        /// <summary>
        /// Set from the workspace in the constructor and set to null by btnCancel_Click.
        /// </summary>
        private Document Document { get; set; }
        private IDocumentWorkspace Workspace { get; set; }

        private Dictionary<Element, List<ElementCheckItem>> CheckResult { get; set; }

        public List<FjdzExportOption> OptList { get; private set; }


        /// <summary>
        /// An empty path also unticks cbZbkzj. _isKZJValid is true only for a non-empty path that
        /// exists on disk when the value is set.
        /// </summary>
        private string KZJFilePath
        {
            get
            {
                return _kZJFilePath;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    // When the box was ticked, unticking it raises its CheckedChanged, which runs
                    // tbCheck.
                    cbZbkzj.Checked = false;
                }
                _kZJFilePath = value;
                // Existence is tested only here. A file created or deleted afterwards leaves the
                // flag unchanged until the next assignment.
                _isKZJValid = !String.IsNullOrEmpty(value) && File.Exists(value);
                return;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Reuses one form until it is disposed. A form for another workspace, document or builder,
        /// or one whose document was cleared, is disposed and replaced. Later calls ignore the new mode.
        /// </summary>
        public static 招投标导出窗口 GetInstance(string mode, IDocumentWorkspace workspace, IReportBuilder builder)
        {
            if (_curForm != null && !_curForm.IsDisposed
                && (!ReferenceEquals(_curForm.Workspace, workspace) || !ReferenceEquals(_curForm.Document, workspace.Document) || !ReferenceEquals(_curForm.reportBuilder, builder)))
                _curForm.Dispose();
            // Both first creation and replacement of a form disposed by the test above pass
            // through here. The mode argument is used only on this path.
            if(_curForm==null||_curForm.IsDisposed)
                _curForm= new 招投标导出窗口(mode, workspace, builder);

            return _curForm;
        }
        /// <summary>
        /// Static, so the cached form is shared by every caller in the process and outlives each
        /// dialog use until something disposes it.
        /// </summary>
        private static 招投标导出窗口 _curForm;

        /// <summary>
        /// Builds only the controls. Document, Workspace and reportBuilder stay unset, so Init and
        /// the handlers that read Document cannot run on a form made this way alone.
        /// </summary>
        private 招投标导出窗口()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the control-only constructor and neither stores the workspace nor runs Init.
        /// </summary>
        private 招投标导出窗口(string mode, IDocumentWorkspace workspace) : this()
        {

        }

        /// <summary>
        /// Document must be assigned before Init, because Init reads its path, properties and
        /// working context.
        /// </summary>
        public 招投标导出窗口(string mode, IDocumentWorkspace workspace, IReportBuilder builder)
        {
            InitializeComponent();
            this.reportBuilder = builder;
            Workspace = workspace;
            // The cast throws InvalidCastException if the workspace's document is not a Document.
            Document = (Document)workspace.Document;
            Init(mode);
            // panel1 holds the file-name box. A read-only document keeps it disabled.
            panel1.Enabled = Document.Editable;
            // A missing lock service counts as holding the lock. Without the lock, the file-type
            // group can only become disabled here, never re-enabled.
            _hasQbLock = WorkspaceServices.Of(Workspace).StateLockService == null || WorkspaceServices.Of(Workspace).StateLockService.HasQbLock();
            gbMode.Enabled = gbMode.Enabled && _hasQbLock;

            // In this fee mode both quantity-file options are locked and keep their checked state
            // from the designer.
            _IsXMFxfMode = Document.Properties.GetBoolOrDefault(SpecalProp.Xmhj_ProjcetFxfMode, false);
            if (_IsXMFxfMode)
            {
                chkCheckGc.Enabled = false;
                chkTbGc.Enabled = false;
            }
        }

        #region Private members

        /// <summary>
        /// cbZbqdWithDe needs enable and also a current fee standard whose StdType sorts at or
        /// after "17清单" by culture-sensitive comparison. For example, "18清单" passes and "13清单" does
        /// not. With no fee table the box is disabled.
        /// </summary>
        private void SetExportCheckEnable(bool enable)
        {
            // cbYszj follows enable alone, without the fee-standard test applied to cbZbqdWithDe.
            this.cbYszj.Enabled = enable;

            cbZbqdWithDe.Enabled = enable
                                   &&
                                   (Document.WorkingContext.GetCurFeeStdTable() != null
                                    &&
                                    Document.WorkingContext.GetCurFeeStdTable().StdType.CompareTo("17清单") >= 0);

        }

        //读取配置文件的方法
        private void UserCheckConfigInit()
        {
            // Only a flowBid of exactly 1 ticks cbTbbj and cbYszj, and nothing is unticked here. A
            // missing key gives null, which converts to 0. A non-numeric value throws
            // FormatException.
            var xmlTbCheckConfigPath = "@Mould:3D造价Pro_System/JctjxxInstall/JctjxxSetup.xml";
            var xmlConfigHelper = new KZJXmlHelper();
            xmlConfigHelper.Load(xmlTbCheckConfigPath);
            var flowBid = xmlConfigHelper.Find("flowBid");

            if (Convert.ToInt32(flowBid) == 1)
            {
                this.cbTbbj.Checked = true;
                this.cbYszj.Checked = true;
            }
        }

        //保存用户配置选择
        private void UserCheckConfigSave()
        {
            // Writes the four tick states as letter:0/1 pairs, overwriting any earlier file. For
            // example, with only cbZbqd and cbYszj ticked it writes A:1, B:0, C:0, D:1.
            var userConfigDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The backslash stays inside the second part, so the folder lies two levels below
            // local application data.
            var configDir = Path.Combine(userConfigDir, "TalmeNix\\cqweb");
            if (!Directory.Exists(configDir))
                Directory.CreateDirectory(configDir);
            // JsonHelper serialises an anonymous object whose single member QdItems holds the four
            // strings in the order A to D.
            File.WriteAllText(Path.Combine(configDir, "constructParam.json"), JsonHelper.ToJson(new
            {
                QdItems = new[] { "A:" + (this.cbZbqd.Checked ? "1" : "0"), "B:" + (this.cbZbkzj.Checked ? "1" : "0"), "C:" + (this.cbTbbj.Checked ? "1" : "0"), "D:" + (this.cbYszj.Checked ? "1" : "0") }
            }));
        }

        /// <summary>
        /// The handler is detached while items are rebuilt, so selecting an index here never sets
        /// DzVerChanged.
        /// </summary>
        private void BandDzVer(string dzVer = null)
        {
            // 级别
            cbDzVer.SelectedIndexChanged -= cbDzVer_SelectedIndexChanged;
            // This drops the three designer items. The four added below must stay in this order,
            // because GetDzBb maps indexes 0 to 3 onto them.
            cbDzVer.Items.Clear();
            string typeName = LocalUserRoot.Settings.fzh;
            string strrr = "电子资料存档标准选择";
            cbDzVer.Items.Add(strrr + "【后缀为；“" + typeName + "”】");
            cbDzVer.Items.Add(strrr + "【无后缀】");
            cbDzVer.Items.Add(strrr + "【全部文件存PDF格式】");
            cbDzVer.Items.Add(strrr + "【全部文件存JPG格式】");
            cbDzVer.DropDownStyle = ComboBoxStyle.DropDownList;
            // DzVer is read after this reload, so the stored choice comes from the user settings
            // as LoadUser leaves them.
            LocalUserRoot.LoadUser();
            var iii = LocalUserRoot.Settings.DzVer;
            // The loop below compares items with the stored DzVer, not with dzVer.
            if (dzVer == null) dzVer = GetDzBb().ToString();
            var isSet = false;
            var i = 0;
            // The stored DzVer must equal the full item text, including the fzh suffix. With no
            // match the first item is chosen, and with duplicate matches the last one wins.
            foreach (string nvi in cbDzVer.Items)
            {
                if (nvi.ToString() == iii)
                {
                    cbDzVer.SelectedIndex = i;
                    isSet = true;
                }
                i++;
            }
            if (!isSet)
            {
                cbDzVer.SelectedIndex = 0;
            }
            // The handler is removed once and added once per call. Because the designer never
            // attaches it, repeated calls leave exactly one subscription.
            cbDzVer.SelectedIndexChanged += cbDzVer_SelectedIndexChanged;
        }

        /// <summary>
        /// Every version other than the first two, including PDF and JPG, gets the third name.
        /// </summary>
        private string GetDzName(DzBb dzbb)
        {
            if (dzbb == DzBb.标准版)
                return "广联达服务新干线";
            else if (dzbb == DzBb.表格版)
                return "广联达服务新干线--仅含表格文件";
            else
                return "集团服务器服务新干线";
        }

        // 加载固定数据 
        private void Init(string mode, string dzVer = null)
        {
            this._initing = true;
            // 电子资料类型
            BandDzVer(dzVer);
            // 编辑标识
            cbDzVer.Enabled = Document.Editable;
            // 模式选定
            Mode = mode;
            // 启用输出KZJ的checkbox
            SetExportCheckEnable(mode != ReportMode.Zbszj);            
            // 文件名
            if (!String.IsNullOrEmpty(Document.Path))
            {
                // tbFileName takes the safe name as it is, while the path version also has invalid
                // characters replaced by "-". The two can therefore differ.
                var parentPath = Path.GetDirectoryName(Document.Path);
                // A missing GcInfo, or a PrName that is null or empty, gives the name "清单导出".
                var defaultFileName = string.IsNullOrEmpty(Document.GcInfo == null ? null : Document.GcInfo.PrName) ? "清单导出" : Document.GcInfo.PrName;
                defaultFileName = PathUtils.GetSafeName(defaultFileName);
                tbFileName.Text = defaultFileName;
                const String Replacer = "-";
                // Replaces each invalid character in turn. For example, if ':' is among them,
                // "A:B" becomes "A-B".
                defaultFileName = PathUtils.GetInvalidFileChars().Aggregate(defaultFileName, (x, next) => x.Replace(next, Replacer));
                // The .KZJ file sits in the document's own folder. For example, a document in
                // folder F with PrName X gives F\X.KZJ.
                tbPath.Text = Path.Combine(parentPath, defaultFileName) + ".KZJ";
                // 配置文件，调用读取配置文件方法
                UserCheckConfigInit();
                // tbCheck is attached only after the default path is written, so setting the
                // initial text cannot clear the tick boxes. Documents without a path never get
                // this handler on tbPath.
                tbPath.TextChanged += tbCheck;
            }
            else
            {
                // An unsaved document has no folder for a default path, so the file box starts
                // unticked.
                cbZbkzj.Checked = false;
            }
            // Cleared before the trailing checks, so those run as ordinary updates.
            this._initing = false;

            // This runs after setup and can enable cbZbqdWithDe even when SetExportCheckEnable's
            // fee-standard condition disabled it.
            if (cbZbqd.Checked && !String.IsNullOrWhiteSpace(tbPath.Text) && Document.Editable)
            {
                cbZbqdWithDe.Enabled = true;
            }

            if (cbYszj.Checked)
            {
                // This only enables the box and never ticks it. tbCheck disables it again once the
                // path is blank.
                cbCbrzcb.Enabled = true;
            }
        }

        /// <summary>
        /// 获取电子资料类型
        /// </summary>
        /// <returns></returns>
        private DzBb GetDzBb()
        {
            // Indexes 0 to 2 map one to one. Index 3, or -1 with nothing selected, gives the JPG
            // version.
            return cbDzVer.SelectedIndex == 0 ? DzBb.标准版 :
                    cbDzVer.SelectedIndex == 1 ? DzBb.表格版 : cbDzVer.SelectedIndex == 2 ? DzBb.PDF文件版本 : DzBb.JPG文件版本;
        }
        #endregion


       
        /// <summary>
        /// After cancel Document is null, so members that read it must not run on this instance
        /// again.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Stream.Null reads as empty and discards writes. The designer's Cancel result then
            // closes the modal dialog.
            this.ExcelExportStream = Stream.Null;
            this.Document = null;
        }

        /// <summary>
        /// Restores the workspace lock to the value captured at construction.
        /// </summary>
        private void ResetLock()
        {
            ((DocumentWorkspace)Workspace).IsLockByDzExport = _hasQbLock;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

            var document = (Document)this.Document;
            // The flag is stored on the document before the checks below, so it stays set even if
            // the dialog then closes with Cancel.
            if (cbZbqd.Checked && cbZbqdWithDe.Checked)
            {
                document.Properties.SetBool(SpecalProp.EnableZbqdDeExport, true);
            }
            else
            {
                document.Properties.SetBool(SpecalProp.EnableZbqdDeExport, false);

                // The replacement hits every ".jbqd" in the text, not only the suffix. EndsWith is
                // case-sensitive, so "x.jbqd" becomes "x.KZJ" but "y.kzj" becomes "y.kzj.KZJ".
                if (!String.IsNullOrEmpty(tbPath.Text))
                {
                    if (tbPath.Text.EndsWith(".jbqd"))
                        tbPath.Text = tbPath.Text.Replace(".jbqd", ".KZJ");
                    if (!tbPath.Text.EndsWith(".KZJ"))
                        tbPath.Text = tbPath.Text + ".KZJ";
                }
            }

            // After the else branch this pass changes nothing, because the text already ends with
            // ".KZJ".
            if (!String.IsNullOrEmpty(tbPath.Text))
            { //如果报表文件不为空
                if (tbPath.Text.EndsWith(".jbqd"))
                    tbPath.Text = tbPath.Text.Replace(".jbqd", ".KZJ");
                if (!tbPath.Text.EndsWith(".KZJ"))
                    tbPath.Text = tbPath.Text + ".KZJ";
            }

            // Stored on every OK click before the checks, so the choice persists on the document
            // even when the dialog ends with Cancel.
            document.Properties.SetBoolOrDefault(SpecalProp.EnableTbggExport, this.cbCbrzcb.Checked);
            
            // OK is set before the checks. The Cancel branches replace it, so the modal dialog
            // closes with Cancel. The EXISTLEGALButNot5 branch keeps OK and only disables the file
            // group.
            DialogResult = DialogResult.OK;

            // Any value other than the five tested below leaves DialogResult at OK.
            var error = CheckZzCsCat(document);
            if (error == CsDzCheckErrorType.EXISTINCORRECT || error == CsDzCheckErrorType.NOTEXISTCORRECT)
            {
                var result = MessageBox.Show("采取\"造价i云\"发包算量的造价文件，没有正确进行定义，发包方不能正确读取电子标。请使用定义工具[未定义确定]。", "定义工具提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.Cancel;
                return;
            }
            if(error == CsDzCheckErrorType.EXISTLEGALButNot5)
            {
                var result = MessageBox.Show("第二次指定的计量计价定义文件中存在【投标方指定采取造价云进行预算】的招投标文件，每个招投标文件只能支持采取【平台提供的预算书】或【三方预算软件预算】中的一钟方式。推荐使用在线指定带云预算标识进行预算 <<<了解更多>>>。", "定义工具提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // GetInstance reuses this form, so the disabled group stays disabled the next time
                // the same instance is shown.
                gbFiles.Enabled = false;
                return;
            }
            if (error == CsDzCheckErrorType.EXISTILLEGALAnd5 || error == CsDzCheckErrorType.NOTEXISTILLEGALAnd5)
            {
                var result = MessageBox.Show("采取【三方预算软件预算】的造价文件，已经定义【造价云投标预算】标识。标识冲突导致发包方不能正确读取电子标。其中：平台提供的预算书包含：《项目汇总》、《单位汇总》，云预算的报价包含文件夹“三方预算文件”。", "定义工具提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// FlGldzwjExt must start with a dot, which Substring(1) drops. For example, ".abc" gives
        /// DefaultExt "abc" and Filter "*.abc|*.abc".
        /// </summary>
        private void btnPath_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = FileExtListv.FlGldzwjExt.Substring(1);
            saveFileDialog.Filter = "*" + FileExtListv.FlGldzwjExt + "|*" + FileExtListv.FlGldzwjExt;

            // Prefers the folder of the current path if it exists, otherwise the document's
            // folder. A blank or bare path gives an empty directory, which fails Directory.Exists.
            if (!String.IsNullOrEmpty(SavePath) && Directory.Exists(Path.GetDirectoryName(SavePath)))
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(SavePath);
                saveFileDialog.FileName = Path.GetFileName(SavePath);
            }
            else if (!String.IsNullOrEmpty(Document.Path))
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(Document.Path);
                // Only a null PrName falls back to Document.Name. An empty PrName is kept, unlike
                // Init, which also replaces an empty one.
                var fileName = Document.GcInfo == null || Document.GcInfo.PrName == null ? Document.Name : Document.GcInfo.PrName;
                fileName = PathUtils.GetSafeName(fileName);
                // The extension is added here, so the dialog starts with a complete file name.
                saveFileDialog.FileName = fileName + FileExtListv.FlGldzwjExt;
            }

            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                // Writing tbPath raises TextChanged, which runs tbCheck only for documents whose
                // path let Init attach that handler.
                tbPath.Text = saveFileDialog.FileName;
                // Ticking the box fires tbCheck, which re-enables the unit-price option based on
                // cbZbqd.
                cbZbkzj.Checked = true;
            }

        }

        /// <summary>
        /// Fires only for user changes, because BandDzVer detaches it while it rebuilds the list.
        /// </summary>
        private void cbDzVer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a flag on the working context. The chosen version itself is read later through
            // GetDzBb or GetOption.
            Document.WorkingContext.DzVerChanged = true;
        }

        // 切换模式
        private void ModeChange(object sender, EventArgs e)
        {
            // Both the newly checked button and the button being unchecked raise this event. Only
            // the checked one acts, so a switch runs UpdateMode once. cbZbkzj is cleared
            // afterwards, overriding what UpdateMode just set.
            var radioButton = (RadioButton)sender;
            if (radioButton.Checked)
            {
                // Tag holds the mode string ("ZBQD" on rbtCallBid, "ZZQD" on rbtBidZZ), which
                // UpdateMode compares with the ReportMode values. A null Tag would throw here.
                UpdateMode(radioButton.Tag.ToString());
                cbZbkzj.Checked = false;
            }
        }

        private void UpdateMode(string mode)
        {
            // An empty mode string changes nothing, not even the ModeChanged flag.
            if (!String.IsNullOrEmpty(mode))
            {
                Document.WorkingContext.ModeChanged = true;
                SetExportCheckEnable(mode != ReportMode.Zbszj);
                // 更新KZJ_Checkbox状态
                cbZbkzj.Checked = mode != ReportMode.Tbbj;
                // Skips the fee-standard test that SetExportCheckEnable just applied, so for every
                // mode other than Zbszj this line decides whether the unit-price box is enabled.
                cbZbqdWithDe.Enabled = mode != ReportMode.Zbszj;
                // The file name follows the mode: Tbbj gives "投标报价", Zbqd gives "招标清单" and any
                // other mode gives "招标工程量清单". Because tbFileName is hooked to tbCheck, this also
                // runs that handler.
                tbFileName.Text = mode == ReportMode.Tbbj ? "投标报价" : mode == ReportMode.Zbqd ? "招标清单" : "招标工程量清单";
            }
        }
        //检查是否选择采用三方预算软件预算
        public CsDzCheckErrorType CheckZzCsCat(Document doc)
        {
            ComputeBuilderParam builderParam = new ComputeBuilderParam();
            builderParam.CodingConfigForTb = new CodingConfigForTb();
            // IsUseZzCs is read from a config that has only FlCode106 set. builderParam itself is
            // not passed to the check.
            builderParam.CodingConfigForTb.FlCode106 = doc.WorkingContext.Fl106Code;
            bool flag = CxProjHelper.IsUseZZCs(doc, builderParam.CodingConfigForTb.IsUseZzCs);
            return DzUtils.Check3Csfsk5Feebased(doc, false, flag);
        }

        private void 招投标导出窗口_Shown(object sender, EventArgs e)
        {
            // For example, a 1920×1040 working area gives a 960×520 form. This runs on every show.
            System.Drawing.Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            this.Width = rect.Width / 2;
            this.Height = rect.Height / 2;
            // Setting StartPosition after the form is shown does not move it, and the resize above
            // keeps the top-left corner where centring at the designer size put it.
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void 招投标导出窗口_FormClosing(object sender, FormClosingEventArgs e)
        {
           
        }

        /// <summary>
        /// Replaces whatever object the caller passed. Path comes from the short file-name box,
        /// FullPath from the path box, and IsChecked is always true.
        /// </summary>
        public void GetOption(ref FjdzExportOption option)
        {
            option = new FjdzExportOption();
            option.Path = FileName;
            option.FullPath = tbPath.Text;
            // DzVersion and GroupType both come from cbDzVer: the version mapped from its index
            // and the item text shown.
            option.DzVersion = GetDzBb();
            option.GroupType = cbDzVer.Text;
            option.IsChecked = true;
        }

        /// <summary>
        /// 获取打印参数
        /// </summary>
        /// <returns></returns>
        public ExportParas GetParams()
        {
            // QDLX priority is Zbqd with unit prices, then Zbqd, then Tbjg. ExportType is the Zbqd
            // report only for plain Zbqd; the unit-price variant gets the Tbbj report.
            ExportParas model = new ExportParas();
            model.QDLX = cbZbqd.Checked && cbZbqdWithDe.Checked ? QdLx.ExportQdLxZbqdWithDe : cbZbqd.Checked ? QdLx.ExportQdLxZbqd : QdLx.ExportQdLxTbjg;
            // Passes KZJFilePath's backing value, not tbPath's text, so a path typed into the box
            // does not reach ReportPath.
            model.ReportPath = KZJFilePath;
            // The three flags and File are fixed values, whatever the boxes show.
            model.IsUseMcgl = false;
            model.IsYscxzz = false;
            model.IsExportExplanation = false;
            model.ExportType = model.QDLX == QdLx.ExportQdLxZbqd ? QdLx.ExcelZbqdReport : QdLx.ExcelTbbjReport;
            model.File = "";
            return model;
        }

        /// <summary>
        /// These empty members satisfy IAutoCheck. This form ignores check progress and results.
        /// </summary>
        public void ProgressIncrease()
        {
           
        }

        public void ProgressReset()
        {
           
        }

        public void AbortCheck()
        {
           
        }

        public void CheckFinished()
        {
           
        }

        public void SetCheckStatus(string status)
        {
           
        }

        public void BindErrorInfo(KeyValuePair<Element, List<ElementCheckItem>> value)
        {
            
        }

        private void llbDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 获得URL
            var url = (e.Link.LinkData as string);

            // Only a non-empty string in LinkData is opened, and Process.Start passes it to the
            // shell.
            if (!String.IsNullOrEmpty(url))
            {
                // 打开链接
                Process.Start(url);
            }
        }

        /// <summary>
        /// The template follows the current Mode rather than reportMode. Each call also switches
        /// the builder type as a side effect. Returns null when the template file does not exist.
        /// </summary>
        private string GetReportPath(string reportMode, bool fullPath = true)
        {
            var exeDir = CxApplication.QDReportLibraryDirectory;
            // The template name is resolved before the file is checked, so the builder type
            // switches even when null is returned.
            var path = Path.Combine(exeDir, GetReportTemplateName());
            if (File.Exists(path))
            {
                if (fullPath) return path;
                // With fullPath false, a template found at Lib\T.xls gives "T.xls".
                return Path.GetFileName(path);
            }
            return null;
        }

        /// <summary>
        /// Zbszj and the remaining mode both use the Zzqd builder type, but they read different
        /// template properties with different defaults.
        /// </summary>
        private string GetReportTemplateName()
        {
            string templateName;
            if (this.Mode == ReportMode.Tbbj)
            {
                // Tbbj chooses between two properties by the inclusive-total flag. Both fall back
                // to the same default name.
                templateName = Document.Properties.GetBoolOrDefault(SpecalProp.Xmhj_EnableInclusiveTotBqHi, false)
                    ? Document.Properties.GetStringOrDefault(SpecalProp.FjdzWdgdDefinefileTbNameInclusiveTotBqHi, StdDefinedRuleTb.DefaultTemplateName)
                    : Document.Properties.GetStringOrDefault(SpecalProp.FjdzWdgdDefinefileTbName, StdDefinedRuleTb.DefaultTemplateName);
                reportBuilder.SetReportBuilderType(ReportBuilderType.Tbbj);
            }
            else if(Mode == ReportMode.Zbszj)
            {
                templateName = Document.Properties.GetStringOrDefault(SpecalProp.FjdzWdgdDefinefileWysName, StdDefinedRuleTb.DefaultWysName);
                reportBuilder.SetReportBuilderType(ReportBuilderType.Zzqd);
            }
            else
            {
                templateName = Document.Properties.GetStringOrDefault(SpecalProp.FjdzWdgdDefinefileZzqdName, StdDefinedRuleTb.DefaultZZName);
                reportBuilder.SetReportBuilderType(ReportBuilderType.Zzqd);
            }
            return templateName;
        }

        /// <summary>
        /// 应实时成本提示
        /// </summary>
        private void cbCbrzcb_CheckedChanged(object sender, EventArgs e)
        {
            // On failure the box is unticked. That re-enters this handler with Checked false,
            // which does nothing.
            if (this.cbCbrzcb.Checked)
            {
                // 勾选时，继续下一步操作
                if (!DpsUtils.CheckEsUserAuthImport(Workspace.Document, WorkspaceServices.Of(Workspace)))
                {
                    this.cbCbrzcb.Checked = false;
                    return;
                }
            }

            // 其他情况保持不变
            return;
        }

        /// <summary>
        /// Rewrites the file so that only the "计算书" line keeps a value, parsed as bool (unparsable
        /// values become False). Other keys are written back bare. For example, "计算书=true" and
        /// "A=1" become "计算书=True" and "A". Lines without '=' are dropped. A repeated other key
        /// makes Add throw before anything is written.
        /// </summary>
        public void ChangeCbrCheckForTb(string path, bool check)
        {
            var reportItemsDict=new Dictionary<string, bool>();
            List<string> contents = GetFileContent(path);
            foreach (var item in contents)
            {
                // Splits on every '=', so "计算书=true=x" gives three parts and only the second is
                // parsed.
                var keyValue = item.Split(new char[] { '=' });
                if(keyValue.Length>=2)
                {
                    if(keyValue[0].Equals("计算书"))
                    {
                       bool value;
                       // TryParse ignores case and surrounding whitespace, so " TRUE " parses. A
                       // failed parse leaves value false.
                       bool.TryParse(keyValue[1],out value);
                       // The indexer is used here, so a repeated 计算书 line overwrites the earlier
                       // one instead of throwing.
                       reportItemsDict[keyValue[0]] = value;
                    }
                    else
                    {
                      reportItemsDict.Add(keyValue[0],false);
                    }
                    
                }
            }
            // Setting the box here goes through cbCbrzcb_CheckedChanged and its authorization
            // check.
            cbCbrzcb.Checked = check;
            // The file is written after the box is set, so it is rewritten even when authorization
            // unticks the box. check decides only the box, never the 计算书 value written.
            SetFileContent(path, reportItemsDict); 
        }

        private List<string> GetFileContent(string path)
        {
            var fileContents = new List<string>();
            // A missing file is created empty, so the read below returns no lines. Reads and
            // writes both use GB2312.
            if (!File.Exists(path))
            {
                using (var fileStream = File.Create(path))
                {
                    fileStream.Close();
                }
            }
            // The reader and SetFileContent's writer both use gb2312, so the Chinese key reads
            // back as it was written.
            using (var stream = new StreamReader(path,System.Text.Encoding.GetEncoding("gb2312")))
            {
                while (!stream.EndOfStream)
                {
                    fileContents.Add(stream.ReadLine());

                }
                stream.Close();
              
            }
            return fileContents;
        }

        private void SetFileContent(string path,Dictionary<string,bool> reportItemsDict )
        {
            // Overwrites the whole file. bool prints as "True" or "False".
            using (var stream = new StreamWriter(path,false,System.Text.Encoding.GetEncoding("gb2312")))
            {
                foreach (var item in reportItemsDict)
                {
                    if (item.Key.Equals("计算书"))
                    {
                        stream.WriteLine("计算书=" + item.Value);
                    }
                    else
                    {
                        // Keys are written without '=', so a later ChangeCbrCheckForTb drops these
                        // lines and only 计算书 survives a second pass.
                        stream.WriteLine(item.Key);
                    }
                }
                stream.Close();
            }
        }

        #region 事件：检查勾选框状态 - void tbCheck(object sender, EventArgs args)
        /// <summary>
        /// Hooked to tbFileName, cbZbkzj and cbTbbj, and to tbPath once Init attaches it. A blank
        /// path unticks every export box. The CheckedChanged events this raises re-enter this
        /// handler, which finds the path still blank.
        /// </summary>
        private void tbCheck(object sender, EventArgs args)
        {
            if (String.IsNullOrWhiteSpace(tbPath.Text))
            {
                cbZbqdWithDe.Enabled = false; cbZbqd.Checked = false;
                cbTbbj.Checked = false; cbZbkzj.Checked = false;
                cbYszj.Checked = false;
                // The box is disabled before it is unticked. Its handler does nothing for an
                // unticked box, so no authorization check runs.
                cbCbrzcb.Enabled = false; cbCbrzcb.Checked = false;
            }
            else if (Document.Editable)
            {
                // cbZbqd has no handler of its own, so this link refreshes only when one of the
                // hooked controls changes.
                cbZbqdWithDe.Enabled = cbZbqd.Checked;
            }
        }
        #endregion

        private void llbImportExcel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the same arguments on, so this link opens whatever string its LinkData holds.
            llbDetail_LinkClicked(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(招投标导出窗口));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPath = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gbDz = new System.Windows.Forms.GroupBox();
            this.cbDzVer = new System.Windows.Forms.ComboBox();
            this.gbFiles = new System.Windows.Forms.GroupBox();
            this.cbZbqdWithDe = new System.Windows.Forms.CheckBox();
            this.cbGcwj = new System.Windows.Forms.CheckBox();
            this.cbZbkzj = new System.Windows.Forms.CheckBox();
            this.cbZbqd = new System.Windows.Forms.CheckBox();
            this.cbTbbj = new System.Windows.Forms.CheckBox();
            this.cbYszj = new System.Windows.Forms.CheckBox();
            this.pnlBid = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbTbbjReport = new System.Windows.Forms.CheckBox();
            this.llbDetailTBBJ = new System.Windows.Forms.LinkLabel();
            this.cbTbbjReportPdf = new System.Windows.Forms.CheckBox();
            this.cbZbkzjReport = new System.Windows.Forms.CheckBox();
            this.llbDetailKZJ = new System.Windows.Forms.LinkLabel();
            this.cbZbqdReport = new System.Windows.Forms.CheckBox();
            this.cbCbrzcb = new System.Windows.Forms.CheckBox();
            this.llbDetailZBQD = new System.Windows.Forms.LinkLabel();
            this.lbRemark = new System.Windows.Forms.Label();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtBid = new System.Windows.Forms.RadioButton();
            this.rbtCallBid = new System.Windows.Forms.RadioButton();
            this.rbtBidZZ = new System.Windows.Forms.RadioButton();
            this.pnlCallBid = new System.Windows.Forms.Panel();
            this.chkTbGc = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbFileName = new RaldaZa.Framework.UIBase.TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.lbPath = new System.Windows.Forms.Label();
            this.llbImportExcel = new System.Windows.Forms.LinkLabel();
            this.rbtCallBidXM = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckbChangeJss = new System.Windows.Forms.CheckBox();
            this.chkCheckGc = new System.Windows.Forms.CheckBox();
            this.gbDz.SuspendLayout();
            this.gbFiles.SuspendLayout();
            this.pnlBid.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.gbMode.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlCallBid.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(415, 337);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "生成";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(509, 337);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPath
            // 
            this.btnPath.Location = new System.Drawing.Point(549, 2);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new System.Drawing.Size(50, 21);
            this.btnPath.TabIndex = 3;
            this.btnPath.Text = "浏览";
            this.btnPath.Visible = false;
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(10, 363);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(308, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "无限广联达服务新干线:gldup.glodon.com";
            // 
            // gbDz
            // 
            this.gbDz.Controls.Add(this.cbDzVer);
            this.gbDz.Enabled = false;
            this.gbDz.Location = new System.Drawing.Point(6, 28);
            this.gbDz.Name = "gbDz";
            this.gbDz.Size = new System.Drawing.Size(214, 45);
            this.gbDz.TabIndex = 7;
            this.gbDz.TabStop = false;
            this.gbDz.Text = "平台服务器版本类型";
            this.gbDz.Visible = false;
            // 
            // cbDzVer
            // 
            this.cbDzVer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDzVer.FormattingEnabled = true;
            this.cbDzVer.Items.AddRange(new object[] {
            "模板名称为-服务与数据-标准版",
            "仅包含表格-服务与数据-标准版",
            "PDF格式-服务与数据-标准版"});
            this.cbDzVer.Location = new System.Drawing.Point(47, 16);
            this.cbDzVer.Name = "cbDzVer";
            this.cbDzVer.Size = new System.Drawing.Size(154, 20);
            this.cbDzVer.TabIndex = 0;
            // 
            // gbFiles
            // 
            this.gbFiles.Controls.Add(this.cbZbqdWithDe);
            this.gbFiles.Controls.Add(this.cbGcwj);
            this.gbFiles.Controls.Add(this.cbZbkzj);
            this.gbFiles.Controls.Add(this.cbZbqd);
            this.gbFiles.Controls.Add(this.cbTbbj);
            this.gbFiles.Controls.Add(this.cbYszj);
            this.gbFiles.Controls.Add(this.pnlBid);
            this.gbFiles.Controls.Add(this.lbRemark);
            this.gbFiles.Controls.Add(this.gbMode);
            this.gbFiles.Controls.Add(this.pnlCallBid);
            this.gbFiles.Controls.Add(this.panel1);
            this.gbFiles.Controls.Add(this.panel2);
            this.gbFiles.Controls.Add(this.llbImportExcel);
            this.gbFiles.Controls.Add(this.rbtCallBidXM);
            this.gbFiles.Controls.Add(this.groupBox1);
            this.gbFiles.Location = new System.Drawing.Point(8, 8);
            this.gbFiles.Name = "gbFiles";
            this.gbFiles.Size = new System.Drawing.Size(300, 299);
            this.gbFiles.TabIndex = 8;
            this.gbFiles.TabStop = false;
            this.gbFiles.Text = "文件列表";
            // 
            // cbZbqdWithDe
            // 
            this.cbZbqdWithDe.AutoSize = true;
            this.cbZbqdWithDe.Location = new System.Drawing.Point(164, 5);
            this.cbZbqdWithDe.Name = "cbZbqdWithDe";
            this.cbZbqdWithDe.Size = new System.Drawing.Size(84, 16);
            this.cbZbqdWithDe.TabIndex = 37;
            this.cbZbqdWithDe.Text = "打印单价表";
            this.cbZbqdWithDe.UseVisualStyleBackColor = true;
            // 
            // cbGcwj
            // 
            this.cbGcwj.Checked = true;
            this.cbGcwj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbGcwj.Enabled = false;
            this.cbGcwj.Location = new System.Drawing.Point(6, 140);
            this.cbGcwj.Name = "cbGcwj";
            this.cbGcwj.Size = new System.Drawing.Size(97, 17);
            this.cbGcwj.TabIndex = 36;
            this.cbGcwj.Text = "工程文件";
            this.cbGcwj.UseVisualStyleBackColor = true;
            this.cbGcwj.Visible = false;
            // 
            // cbZbkzj
            // 
            this.cbZbkzj.Location = new System.Drawing.Point(7, 23);
            this.cbZbkzj.Name = "cbZbkzj";
            this.cbZbkzj.Size = new System.Drawing.Size(116, 16);
            this.cbZbkzj.TabIndex = 15;
            this.cbZbkzj.Text = "电子资料文件";
            this.cbZbkzj.UseVisualStyleBackColor = true;
            this.cbZbkzj.CheckedChanged += new System.EventHandler(this.tbCheck);
            // 
            // cbZbqd
            // 
            this.cbZbqd.AutoSize = true;
            this.cbZbqd.Location = new System.Drawing.Point(123, 5);
            this.cbZbqd.Name = "cbZbqd";
            this.cbZbqd.Size = new System.Drawing.Size(36, 16);
            this.cbZbqd.TabIndex = 35;
            this.cbZbqd.Text = "含";
            this.cbZbqd.UseVisualStyleBackColor = true;
            // 
            // cbTbbj
            // 
            this.cbTbbj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbTbbj.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbTbbj.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbTbbj.Location = new System.Drawing.Point(7, 49);
            this.cbTbbj.Name = "cbTbbj";
            this.cbTbbj.Size = new System.Drawing.Size(12, 16);
            this.cbTbbj.TabIndex = 16;
            this.cbTbbj.CheckedChanged += new System.EventHandler(this.tbCheck);
            // 
            // cbYszj
            // 
            this.cbYszj.Location = new System.Drawing.Point(123, 24);
            this.cbYszj.Name = "cbYszj";
            this.cbYszj.Size = new System.Drawing.Size(97, 16);
            this.cbYszj.TabIndex = 20;
            this.cbYszj.Text = "实时成本文件";
            this.cbYszj.UseVisualStyleBackColor = true;
            // 
            // pnlBid
            // 
            this.pnlBid.Controls.Add(this.flowLayoutPanel2);
            this.pnlBid.Location = new System.Drawing.Point(8, 69);
            this.pnlBid.Name = "pnlBid";
            this.pnlBid.Size = new System.Drawing.Size(289, 30);
            this.pnlBid.TabIndex = 34;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.cbTbbjReport);
            this.flowLayoutPanel2.Controls.Add(this.llbDetailTBBJ);
            this.flowLayoutPanel2.Controls.Add(this.cbTbbjReportPdf);
            this.flowLayoutPanel2.Controls.Add(this.cbZbkzjReport);
            this.flowLayoutPanel2.Controls.Add(this.llbDetailKZJ);
            this.flowLayoutPanel2.Controls.Add(this.cbZbqdReport);
            this.flowLayoutPanel2.Controls.Add(this.cbCbrzcb);
            this.flowLayoutPanel2.Controls.Add(this.llbDetailZBQD);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(289, 30);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // cbTbbjReport
            // 
            this.cbTbbjReport.AutoSize = true;
            this.cbTbbjReport.Location = new System.Drawing.Point(3, 3);
            this.cbTbbjReport.Name = "cbTbbjReport";
            this.cbTbbjReport.Size = new System.Drawing.Size(60, 16);
            this.cbTbbjReport.TabIndex = 35;
            this.cbTbbjReport.Text = "投标报价";
            this.cbTbbjReport.UseVisualStyleBackColor = true;
            // 
            // llbDetailTBBJ
            // 
            this.llbDetailTBBJ.AutoSize = true;
            this.llbDetailTBBJ.Location = new System.Drawing.Point(69, 0);
            this.llbDetailTBBJ.Name = "llbDetailTBBJ";
            this.llbDetailTBBJ.Size = new System.Drawing.Size(125, 12);
            this.llbDetailTBBJ.TabIndex = 34;
            this.llbDetailTBBJ.TabStop = true;
            this.llbDetailTBBJ.Text = "如何汇总标后成本分析？";
            this.llbDetailTBBJ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbDetail_LinkClicked);
            // 
            // cbTbbjReportPdf
            // 
            this.cbTbbjReportPdf.AutoSize = true;
            this.cbTbbjReportPdf.Location = new System.Drawing.Point(3, 25);
            this.cbTbbjReportPdf.Name = "cbTbbjReportPdf";
            this.cbTbbjReportPdf.Size = new System.Drawing.Size(72, 16);
            this.cbTbbjReportPdf.TabIndex = 38;
            this.cbTbbjReportPdf.Text = "报价文件";
            this.cbTbbjReportPdf.UseVisualStyleBackColor = true;
            // 
            // cbZbkzjReport
            // 
            this.cbZbkzjReport.AutoSize = true;
            this.cbZbkzjReport.Location = new System.Drawing.Point(3, 47);
            this.cbZbkzjReport.Name = "cbZbkzjReport";
            this.cbZbkzjReport.Size = new System.Drawing.Size(96, 16);
            this.cbZbkzjReport.TabIndex = 36;
            this.cbZbkzjReport.Text = "计量计价文件";
            this.cbZbkzjReport.UseVisualStyleBackColor = true;
            // 
            // llbDetailKZJ
            // 
            this.llbDetailKZJ.AutoSize = true;
            this.llbDetailKZJ.Location = new System.Drawing.Point(105, 44);
            this.llbDetailKZJ.Name = "llbDetailKZJ";
            this.llbDetailKZJ.Size = new System.Drawing.Size(89, 12);
            this.llbDetailKZJ.TabIndex = 34;
            this.llbDetailKZJ.TabStop = true;
            this.llbDetailKZJ.Text = "如何自定义KZJ?";
            this.llbDetailKZJ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbDetail_LinkClicked);
            // 
            // cbZbqdReport
            // 
            this.cbZbqdReport.AutoSize = true;
            this.cbZbqdReport.Location = new System.Drawing.Point(3, 69);
            this.cbZbqdReport.Name = "cbZbqdReport";
            this.cbZbqdReport.Size = new System.Drawing.Size(72, 16);
            this.cbZbqdReport.TabIndex = 37;
            this.cbZbqdReport.Text = "计价文件";
            this.cbZbqdReport.UseVisualStyleBackColor = true;
            // 
            // cbCbrzcb
            // 
            this.cbCbrzcb.AutoSize = true;
            this.cbCbrzcb.Location = new System.Drawing.Point(81, 69);
            this.cbCbrzcb.Name = "cbCbrzcb";
            this.cbCbrzcb.Size = new System.Drawing.Size(84, 16);
            this.cbCbrzcb.TabIndex = 40;
            this.cbCbrzcb.Text = "应实时成本";
            this.cbCbrzcb.UseVisualStyleBackColor = true;
            this.cbCbrzcb.CheckedChanged += new System.EventHandler(this.cbCbrzcb_CheckedChanged);
            // 
            // llbDetailZBQD
            // 
            this.llbDetailZBQD.AutoSize = true;
            this.llbDetailZBQD.Location = new System.Drawing.Point(171, 69);
            this.llbDetailZBQD.Name = "llbDetailZBQD";
            this.llbDetailZBQD.Size = new System.Drawing.Size(125, 12);
            this.llbDetailZBQD.TabIndex = 34;
            this.llbDetailZBQD.TabStop = true;
            this.llbDetailZBQD.Text = "如何增加清单工料机？";
            this.llbDetailZBQD.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbDetail_LinkClicked);
            // 
            // lbRemark
            // 
            this.lbRemark.AutoSize = true;
            this.lbRemark.Location = new System.Drawing.Point(346, 501);
            this.lbRemark.Name = "lbRemark";
            this.lbRemark.Size = new System.Drawing.Size(41, 12);
            this.lbRemark.TabIndex = 35;
            this.lbRemark.Text = "label2";
            this.lbRemark.Visible = false;
            // 
            // gbMode
            // 
            this.gbMode.Controls.Add(this.flowLayoutPanel1);
            this.gbMode.Location = new System.Drawing.Point(216, 19);
            this.gbMode.Name = "gbMode";
            this.gbMode.Size = new System.Drawing.Size(23, 53);
            this.gbMode.TabIndex = 12;
            this.gbMode.TabStop = false;
            this.gbMode.Text = "文件类型";
            this.gbMode.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rbtBid);
            this.flowLayoutPanel1.Controls.Add(this.rbtCallBid);
            this.flowLayoutPanel1.Controls.Add(this.rbtBidZZ);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 17);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(19, 33);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // rbtBid
            // 
            this.rbtBid.Checked = true;
            this.rbtBid.Location = new System.Drawing.Point(3, 3);
            this.rbtBid.Name = "rbtBid";
            this.rbtBid.Size = new System.Drawing.Size(16, 12);
            this.rbtBid.TabIndex = 0;
            this.rbtBid.TabStop = true;
            this.rbtBid.Tag = "BJ";
            this.rbtBid.UseVisualStyleBackColor = true;
            this.rbtBid.Visible = false;
            // 
            // rbtCallBid
            // 
            this.rbtCallBid.Location = new System.Drawing.Point(3, 21);
            this.rbtCallBid.Name = "rbtCallBid";
            this.rbtCallBid.Size = new System.Drawing.Size(16, 12);
            this.rbtCallBid.TabIndex = 2;
            this.rbtCallBid.Tag = "ZBQD";
            this.rbtCallBid.UseVisualStyleBackColor = true;
            this.rbtCallBid.Visible = false;
            this.rbtCallBid.CheckedChanged += new System.EventHandler(this.ModeChange);
            // 
            // rbtBidZZ
            // 
            this.rbtBidZZ.AutoSize = true;
            this.rbtBidZZ.Checked = true;
            this.rbtBidZZ.Location = new System.Drawing.Point(3, 27);
            this.rbtBidZZ.Name = "rbtBidZZ";
            this.rbtBidZZ.Size = new System.Drawing.Size(14, 13);
            this.rbtBidZZ.TabIndex = 3;
            this.rbtBidZZ.TabStop = true;
            this.rbtBidZZ.Tag = "ZZQD";
            this.rbtBidZZ.UseVisualStyleBackColor = true;
            this.rbtBidZZ.Visible = false;
            this.rbtBidZZ.CheckedChanged += new System.EventHandler(this.ModeChange);
            // 
            // pnlCallBid
            // 
            this.pnlCallBid.Location = new System.Drawing.Point(8, 206);
            this.pnlCallBid.Name = "pnlCallBid";
            this.pnlCallBid.Size = new System.Drawing.Size(285, 30);
            this.pnlCallBid.TabIndex = 42;
            this.pnlCallBid.Visible = false;
            // 
            // chkTbGc
            // 
            this.chkTbGc.AutoSize = true;
            this.chkTbGc.Checked = true;
            this.chkTbGc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTbGc.Location = new System.Drawing.Point(8, 160);
            this.chkTbGc.Name = "chkTbGc";
            this.chkTbGc.Size = new System.Drawing.Size(72, 16);
            this.chkTbGc.TabIndex = 41;
            this.chkTbGc.Text = "工程文件";
            this.chkTbGc.UseVisualStyleBackColor = true;
            this.chkTbGc.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbFileName);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(8, 184);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 28);
            this.panel1.TabIndex = 39;
            this.panel1.Visible = false;
            // 
            // tbFileName
            // 
            this.tbFileName.Location = new System.Drawing.Point(125, 3);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(155, 21);
            this.tbFileName.TabIndex = 12;
            this.tbFileName.TextChanged += new System.EventHandler(this.tbCheck);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "报表文件名";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbPath);
            this.panel2.Controls.Add(this.lbPath);
            this.panel2.Controls.Add(this.btnPath);
            this.panel2.Enabled = false;
            this.panel2.Location = new System.Drawing.Point(8, 112);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(289, 30);
            this.panel2.TabIndex = 38;
            // 
            // tbPath
            // 
            this.tbPath.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbPath.Location = new System.Drawing.Point(125, 4);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new System.Drawing.Size(155, 21);
            this.tbPath.TabIndex = 7;
            this.tbPath.Text = "打开文件工程文件工料机不显示";
            this.tbPath.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbPath
            // 
            this.lbPath.AutoSize = true;
            this.lbPath.Location = new System.Drawing.Point(5, 8);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(65, 12);
            this.lbPath.TabIndex = 6;
            this.lbPath.Text = "文件工程文件";
            // 
            // llbImportExcel
            // 
            this.llbImportExcel.AutoSize = true;
            this.llbImportExcel.Location = new System.Drawing.Point(8, 95);
            this.llbImportExcel.Name = "llbImportExcel";
            this.llbImportExcel.Size = new System.Drawing.Size(113, 12);
            this.llbImportExcel.TabIndex = 37;
            this.llbImportExcel.TabStop = true;
            this.llbImportExcel.Text = "如何导出简易版清单?";
            this.llbImportExcel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbImportExcel_LinkClicked);
            // 
            // rbtCallBidXM
            // 
            this.rbtCallBidXM.AutoSize = true;
            this.rbtCallBidXM.Location = new System.Drawing.Point(226, 28);
            this.rbtCallBidXM.Name = "rbtCallBidXM";
            this.rbtCallBidXM.Size = new System.Drawing.Size(38, 13);
            this.rbtCallBidXM.TabIndex = 36;
            this.rbtCallBidXM.TabStop = true;
            this.rbtCallBidXM.Tag = "XMQD";
            this.rbtCallBidXM.UseVisualStyleBackColor = true;
            this.rbtCallBidXM.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckbChangeJss);
            this.groupBox1.Controls.Add(this.chkCheckGc);
            this.groupBox1.Location = new System.Drawing.Point(6, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 42);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "替换计算书";
            // 
            // ckbChangeJss
            // 
            this.ckbChangeJss.AutoSize = true;
            this.ckbChangeJss.Checked = true;
            this.ckbChangeJss.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbChangeJss.Location = new System.Drawing.Point(14, 18);
            this.ckbChangeJss.Name = "ckbChangeJss";
            this.ckbChangeJss.Size = new System.Drawing.Size(96, 16);
            this.ckbChangeJss.TabIndex = 1;
            this.ckbChangeJss.Text = "替换计算书";
            this.ckbChangeJss.UseVisualStyleBackColor = true;
            // 
            // chkCheckGc
            // 
            this.chkCheckGc.AutoSize = true;
            this.chkCheckGc.Checked = true;
            this.chkCheckGc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCheckGc.Location = new System.Drawing.Point(121, 18);
            this.chkCheckGc.Name = "chkCheckGc";
            this.chkCheckGc.Size = new System.Drawing.Size(84, 16);
            this.chkCheckGc.TabIndex = 0;
            this.chkCheckGc.Text = "替换工程量";
            this.chkCheckGc.UseVisualStyleBackColor = true;
            // 
            // 招投标导出窗口
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(610, 366);
            this.Controls.Add(this.gbFiles);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbDz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(10, 10);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "招投标导出窗口";
            this.Opacity = 0.96D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "电子标讯文件";
            this.Shown += new System.EventHandler(this.招投标导出窗口_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.招投标导出窗口_FormClosing);
            this.gbDz.ResumeLayout(false);
            this.gbFiles.ResumeLayout(false);
            this.gbFiles.PerformLayout();
            this.pnlBid.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.gbMode.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlCallBid.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// InitializeComponent replaces this with a new Container, and Dispose releases it with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbDz;
        private System.Windows.Forms.GroupBox gbFiles;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbYszj;
        private System.Windows.Forms.CheckBox cbZbqdWithDe;
        private System.Windows.Forms.CheckBox cbZbkzj;
        private System.Windows.Forms.CheckBox cbZbqd;
        private System.Windows.Forms.CheckBox cbGcwj;
        private System.Windows.Forms.CheckBox cbTbbj;
        private System.Windows.Forms.ComboBox cbDzVer;
        private System.Windows.Forms.Panel pnlBid;
        private System.Windows.Forms.Label lbRemark;
        private System.Windows.Forms.GroupBox gbMode;
        private System.Windows.Forms.RadioButton rbtBid;
        private System.Windows.Forms.RadioButton rbtCallBid;
        private System.Windows.Forms.Panel pnlCallBid;
        private System.Windows.Forms.CheckBox chkTbGc;
        private System.Windows.Forms.CheckBox cbTbbjReport;
        private System.Windows.Forms.CheckBox cbZbkzjReport;
        private System.Windows.Forms.CheckBox cbZbqdReport;
        private System.Windows.Forms.CheckBox cbTbbjReportPdf;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Its TextChanged runs tbCheck, so rewriting the name (as UpdateMode does) re-evaluates
        /// the tick boxes.
        /// </summary>
        private RaldaZa.Framework.UIBase.TextBoxEx tbFileName;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The designer text is non-blank. For a document without a path Init leaves it in place,
        /// so tbCheck treats the path as set and btnOK appends ".KZJ" to that text.
        /// </summary>
        private System.Windows.Forms.TextBox tbPath;
        private System.Windows.Forms.Label lbPath;
        private System.Windows.Forms.RadioButton rbtBidZZ;
        private System.Windows.Forms.LinkLabel llbDetailKZJ;
        private System.Windows.Forms.LinkLabel llbDetailZBQD;
        private System.Windows.Forms.LinkLabel llbDetailTBBJ;
        private System.Windows.Forms.CheckBox cbCbrzcb;
        private System.Windows.Forms.LinkLabel llbImportExcel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// It sits directly in gbFiles rather than in the mode flow panel, so it is not exclusive
        /// with the three mode buttons, and neither Mode nor ModeChange reads it.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtCallBidXM;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckbChangeJss;
        private System.Windows.Forms.CheckBox chkCheckGc;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;

        private class ComboBoxItem
        {
            public string Text { get; set; }
            public string Value { get; set; }
            public string Remark { get; set; }
        }

        /// <summary>
        /// Flattens direct child elements into a name-to-text map. A repeated name keeps the last
        /// value, and a null element leaves the map empty. Find returns null for a missing or null
        /// key.
        /// </summary>
        private class KZJXmlHelper : XmlConfigHelper<object>
        {
            /// <summary>
            /// Replaced on every Load, so Find sees only the last element loaded.
            /// </summary>
            private IDictionary<string, string> _dict;

            /// <summary>
            /// Starts empty, so Find before any Load returns null.
            /// </summary>
            public KZJXmlHelper()
            {
                _dict = new Dictionary<string, string>();
            }

            public override void Load(XElement element)
            {
                _dict = new Dictionary<string, string>();
                if (element == null)
                    return;
                foreach (var child in element.Elements())
                {
                    // XElement.Value joins all descendant text, so a child with nested elements
                    // yields their text run together.
                    _dict[child.Name.LocalName] = child.Value;
                }
            }

            public string Find(string key)
            {
                string value;
                if (_dict != null && key != null && _dict.TryGetValue(key, out value))
                    return value;
                return null;
            }

            public string GetDzVer()
            {
                // Returns null when the loaded element has no DzVer child.
                return Find("DzVer");
            }
        }
    }
}
