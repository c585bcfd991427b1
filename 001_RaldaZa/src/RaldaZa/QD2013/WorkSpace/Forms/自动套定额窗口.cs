/*
 * A Windows Forms dialog lets the user tick 21 specialty boxes and three options, then apply
 * rations to the current workspace through its action runner. GetInstance keeps at most one live
 * dialog. The static WorkSpace, set by the workspace constructor, is what Execute, Save As and
 * every open instance share. Execute shows a wait dialog, times the work and writes the log as one
 * debug entry, even on failure. DeCatalog holds a quota category tree: GenDeCatalogs turns flat
 * table rows into roots with nested children, and GetAzCatalogFromNum folds a list into a bounded
 * number of merged entries.
 */
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Serialization;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.WorkSpace;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// Single-instance dialog for picking specialties before quota items are applied. Obtain it
    /// through GetInstance so at most one live window exists.
    /// </summary>
    public class 自动套定额窗口 : Form
    {
        /// <summary>
        /// Replaced only when it is null or disposed, so a closed and disposed dialog is rebuilt on
        /// the next request.
        /// </summary>
        private static 自动套定额窗口 _Form;

        private static IDocumentWorkspace _workspace;

        private HashSet<string> _listBh;

        /// <summary>
        /// components stays null because InitializeComponent never creates it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private CheckBox cbSz;
        private CheckBox cbAz4;
        private CheckBox cbAz3;
        private CheckBox cbAz2;
        private CheckBox cbAz1;
        private CheckBox cbFj;
        private CheckBox cbCgaz;
        private CheckBox cbCgtj;
        private CheckBox cbFjjg;
        private CheckBox cbSzwh;
        private CheckBox cbGjz;
        private CheckBox cbZps;
        private CheckBox cbGzw;
        private CheckBox cbYl;
        private Button btnExe;
        private Button btnSaveAs;
        private Button btnClose;
        private CheckBox cbAz7;
        private CheckBox cbAz6;
        private CheckBox cbAz5;
        private CheckBox cb24Zps;
        private CheckBox cbFg;
        private CheckBox cbBp;
        private CheckBox cbCsdlwjxf;
        private Button btnSelectAll;
        private Button btnUnselectAll;
        private Button btnInvert;
        private CheckBox ckbAddKh;
        private CheckBox ckbMultiplySl;
        private CheckBox ckbUseBh;
        private Button btnImportBHs;

        /// <summary>
        /// Static, so every instance shares the workspace last passed to a constructor.
        /// </summary>
        public static IDocumentWorkspace WorkSpace
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the controls only, so WorkSpace keeps whatever value it had and btnExe keeps the
        /// designer's default visibility; only the other constructor changes them.
        /// </summary>
        public 自动套定额窗口()
        {
            InitializeComponent();

            // Fixed set of six-digit bill codes. Only membership is tested, so order and repeats
            // do not matter.
            _listBh = new HashSet<string>();
            _listBh.Add("010401");
            _listBh.Add("010402");
            _listBh.Add("010403");
            _listBh.Add("010404");
            _listBh.Add("010405");
            _listBh.Add("010406");
            _listBh.Add("010407");
            _listBh.Add("010408");
            _listBh.Add("010409");
            _listBh.Add("010410");
            _listBh.Add("010501");
            _listBh.Add("010502");
            _listBh.Add("010503");
            _listBh.Add("010504");
            _listBh.Add("010505");
            _listBh.Add("010506");
            _listBh.Add("010507");
            _listBh.Add("010507");
            _listBh.Add("010508");
            _listBh.Add("010509");
            _listBh.Add("010510");
            _listBh.Add("010511");
            _listBh.Add("010512");
            _listBh.Add("010513");
            _listBh.Add("010514");
        }

        /// <summary>
        /// The this() call runs InitializeComponent and fills _listBh first, so btnExe already
        /// exists when its visibility is set below.
        /// </summary>
        public 自动套定额窗口(IDocumentWorkspace workspace)
            : this()
        {
            // Assigning the static property also changes the workspace seen by an instance that is
            // already open, because all instances read the same WorkSpace.
            WorkSpace = workspace;

            // Execute is shown only when a workspace exists at construction time. It is not
            // re-evaluated if WorkSpace changes later.
            btnExe.Visible = WorkSpace != null;
        }

        /// <summary>
        /// Builds the dialog but does not show it, so the caller still calls Show or ShowDialog. A
        /// form shown with Show is disposed by WinForms when closed, so the next call rebuilds it.
        /// A form shown with ShowDialog is only hidden, so the same instance comes back.
        /// </summary>
        public static 自动套定额窗口 GetInstance(IDocumentWorkspace workspace)
        {
            // A later call with a different workspace returns the existing form and does not
            // update its workspace.
            if (_Form == null || _Form.IsDisposed)
            {
                _workspace = workspace;
                _Form = new 自动套定额窗口(workspace);
            }

            return _Form;
        }

        /// <summary>
        /// 关闭具体实例
        /// </summary>
        public static void CloseInstance()
        {
            // _Form is not cleared here, so GetInstance depends on IsDisposed to notice that a
            // closed form must be rebuilt.
            if (_Form != null)
            {
                // Closing raises FormClosed, so the factory's CloseMatForm also runs.
                _Form.Close();
            }
        }

        /// <summary>
        /// Runs ration application on the static WorkSpace inside a try. Any exception, including
        /// the NullReferenceException from a null WorkSpace, ends in a message box instead of
        /// escaping the click handler.
        /// </summary>
        private void btnExe_Click(object sender, EventArgs e)
        {
            var log = default(SqlLog);
            var waitForm = default(WaitDialogHelper);
            var sw = Stopwatch.StartNew();
            try
            {
                // If creating the wait dialog throws, log is still null, so the finally block
                // writes nothing and only the message box appears.
                waitForm = new WaitDialogHelper("正在匹配材料中，请耐心等待", "材料匹配", true, true, TimeSpan.FromHours(1));
                // Reset stops and zeroes the watch, and the Start below restarts it after the
                // opening log lines. The logged time therefore covers only the action and its
                // completion line, or the time until a throw.
                sw.Reset();

                log = new SqlLog();
                log.AppendContent("开始执行套定额").AppendLine();
                log.AppendContent("--------------------------------------------------------------").AppendLine();
                sw.Start();

                // The bill items without rations take those of the history item that matches them by code and
                // name (the local smart pricing's matching), as one step of the workspace's history.
                WorkSpace.Runer.PerformAction(ws => new RaldaZa.QD2013.WorkSpace.WorkSpaceAction.工程本地数据智能组价().AutoApplyRations(ws));
                // Reached only when PerformAction returns without throwing.
                log.AppendContent("套定额完成").AppendLine();
            }
            catch (Exception ex)
            {
                // The finally block still writes the partial log, which then lacks the completion
                // line.
                MessageBox.Show("材料匹配操作失败：" + ex.Message);
            }
            finally
            {
                // The finally block runs even after a failure, so the elapsed time is still logged
                // and the wait dialog never stays open.
                if (log != null)
                {
                    // Only the hour, minute and second components are printed; whole days are
                    // dropped. For example, 65 s is logged as 0小时1分钟5秒.
                    log.AppendContent("执行完成..共计耗时" + sw.Elapsed.Hours + "小时" + sw.Elapsed.Minutes + "分钟" + sw.Elapsed.Seconds + "秒!");
                    // The whole log becomes text through string concatenation and is written as a
                    // single debug entry for each click.
                    LogHelper.Debug("自动套定额日志:" + log);
                }

                if (waitForm != null)
                {
                    waitForm.CloseWaitDialog();
                }
            }
        }

        /// <summary>
        /// 获取工程专业
        /// </summary>
        private string GetSelectedSpecialty()
        {
            var selectedSpec = string.Empty;

            return selectedSpec;
        }

        private string GetZyFromSpec(string spec)
        {
            // Numeric text is already a specialty number. Known text names are mapped through
            // txt2NumSpec, and unknown text is returned unchanged.
            if (utilMath.IsNumText(spec))
            {
                return spec;
            }

            if (SpecHelper.Instance.txt2NumSpec.ContainsKey(spec))
            {
                return SpecHelper.Instance.txt2NumSpec[spec];
            }

            return spec;
        }

        /// <summary>
        /// 获取安装定额类别数
        /// </summary>
        private List<DeCatalog> GetAzCatalogFromNum(List<DeCatalog> list, int num)
        {
            // When the list already fits, the same list instance is returned and its names are not
            // merged.
            if (list.Count <= num) return list;
            // With num 0 the division gives infinity, so numd is infinity and i % numd equals i,
            // never 0. Only the last item flushes, and all items merge into one entry named
            // first-last.
            var maxNum = list.Count;
            // Group size is rounded up, so at most num groups result. Example: 10 items with num 4
            // give a size of 3 and groups 1-3, 4-6, 7-9 and 10, with Idx "2", "5", "8" and "9".
            var numd = Math.Ceiling(list.Count / (double)num);

            var retLst = new List<DeCatalog>();
            var tempLst = new List<DeCatalog>();
            // Counting from 1 makes i the number of items taken so far, so i % numd == 0 marks a
            // full group.
            for (int i = 1; i <= maxNum; i++)
            {
                tempLst.Add(list[i - 1]);

                // The i == maxNum check flushes a short final group. That group keeps a single
                // name when it holds one item.
                if (i % numd == 0 || i == maxNum)
                {
                    // Only four fields of the first member seed the merged entry, so Condition and
                    // Children of the members are not carried over.
                    var node = tempLst[0];
                    var sName = string.Empty;
                    if (tempLst.Count == 1)
                    {
                        sName = node.Name;
                    }
                    else
                    {
                        sName = string.Concat(node.Name, "-", tempLst.Last().Name);
                    }
                    // Id and ParentID come from the first member of the group, and Idx is the
                    // zero-based position of its last member.
                    var deCat = new DeCatalog()
                    {
                        Id = node.Id,
                        Idx = (i - 1).ToString(),
                        Name = sName,
                        ParentID = node.ParentID
                    };

                    retLst.Add(deCat);

                    tempLst = new List<DeCatalog>();
                }

            }
            // Each returned entry is a new object, and the input list is left unchanged.
            return retLst;
        }

        #region implement Component

        private void 自动套定额窗口_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether it comes from btnClose, CloseInstance or the title bar.
            // This ties CloseMatForm to this dialog's lifetime.
            WorkSpaceFactory.CloseMatForm();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            // The template dialog receives the static WorkSpace, which may be null when this
            // dialog was built without one.
            var frm = new CreateTemplateForm(WorkSpace);
            frm.StartPosition = FormStartPosition.CenterParent;
            // The handler ends the same way whatever the result, so any saving is left to
            // CreateTemplateForm.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
        }

        /// <summary>
        /// These three handlers must list the same 21 checkboxes as groupBox1. A new specialty box
        /// needs adding to all of them.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Setting Checked raises CheckedChanged only when the value changes, and none of these
            // boxes has a handler, so only their display changes.
            cb24Zps.Checked = true;
            cbAz1.Checked = true;
            cbAz2.Checked = true;
            cbAz3.Checked = true;
            cbAz4.Checked = true;
            cbBp.Checked = true;
            cbCgaz.Checked = true;
            cbCgtj.Checked = true;
            cbCsdlwjxf.Checked = true;
            cbFg.Checked = true;
            cbFj.Checked = true;
            cbFjjg.Checked = true;
            cbGjz.Checked = true;
            cbGzw.Checked = true;
            cbSz.Checked = true;
            cbSzwh.Checked = true;
            cbYl.Checked = true;
            cbZps.Checked = true;
            cbAz5.Checked = true;
            cbAz6.Checked = true;
            cbAz7.Checked = true;
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            cb24Zps.Checked = false;
            cbAz1.Checked = false;
            cbAz2.Checked = false;
            cbAz3.Checked = false;
            cbAz4.Checked = false;
            cbBp.Checked = false;
            cbCgaz.Checked = false;
            cbCgtj.Checked = false;
            cbCsdlwjxf.Checked = false;
            cbFg.Checked = false;
            cbFj.Checked = false;
            cbFjjg.Checked = false;
            cbGjz.Checked = false;
            cbGzw.Checked = false;
            cbSz.Checked = false;
            cbSzwh.Checked = false;
            cbYl.Checked = false;
            cbZps.Checked = false;
            cbAz5.Checked = false;
            cbAz6.Checked = false;
            cbAz7.Checked = false;
        }

        private void btnInvert_Click(object sender, EventArgs e)
        {
            // Each box flips on its own, so with 5 of the 21 ticked, 16 are ticked afterwards.
            cb24Zps.Checked = !cb24Zps.Checked;
            cbAz1.Checked = !cbAz1.Checked;
            cbAz2.Checked = !cbAz2.Checked;
            cbAz3.Checked = !cbAz3.Checked;
            cbAz4.Checked = !cbAz4.Checked;
            cbBp.Checked = !cbBp.Checked;
            cbCgaz.Checked = !cbCgaz.Checked;
            cbCgtj.Checked = !cbCgtj.Checked;
            cbCsdlwjxf.Checked = !cbCsdlwjxf.Checked;
            cbFg.Checked = !cbFg.Checked;
            cbFj.Checked = !cbFj.Checked;
            cbFjjg.Checked = !cbFjjg.Checked;
            cbGjz.Checked = !cbGjz.Checked;
            cbGzw.Checked = !cbGzw.Checked;
            cbSz.Checked = !cbSz.Checked;
            cbSzwh.Checked = !cbSzwh.Checked;
            cbYl.Checked = !cbYl.Checked;
            cbZps.Checked = !cbZps.Checked;
            cbAz5.Checked = !cbAz5.Checked;
            cbAz6.Checked = !cbAz6.Checked;
            cbAz7.Checked = !cbAz7.Checked;
        }

        private void exeKdhs(XmItem de)
        {

            var primaryKey = de.PrimaryKey();
            // Items without a primary key are skipped.
            if (string.IsNullOrEmpty(primaryKey))
            {
                return;
            }

            var forCreatDelist = new List<ForCreatDe>();
            var scope = de.calcExpr;
            var unit = de.DW;   // 单位
            var qty = de.Gcl;   // 工程量
            var jsgs = de.calcExpr; // 计算公式
        }

        private void btnImportBHs_Click(object sender, EventArgs e)
        {
            // Clicks arrive only while ckbUseBh is checked, because the button is enabled only
            // then.
            this.ckbUseBh.Checked = true;
        }

        private void ckbUseBh_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled mirrors the box, which matches the designer's starting state of an unchecked
            // box and a disabled button.
            btnImportBHs.Enabled = ckbUseBh.Checked;
            // Turning on code use also turns on quantity multiplication. Turning it off leaves
            // that box as it is.
            if (btnImportBHs.Enabled)
            {
                this.ckbMultiplySl.Checked = true;
            }
        }

        #endregion

        private bool ExeKdhs
        {
            get
            {

                return false;
            }
        }

        private bool MultiPlyXhlSl
        {
            get
            {

                return ckbMultiplySl.Checked;

            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only base.Dispose does real work here, and it also disposes the child controls added
            // to Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 520 by 300 fixed dialog with no maximize or minimize button. The 21 specialty
        /// boxes sit in groupBox1 in three columns at x 15, 175 and 335, with seven rows 25 pixels
        /// apart from y 22. The three option boxes and the import button follow at y 229 and 225,
        /// and the other six buttons at y 264.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.cbSz = new CheckBox();
            this.cbAz1 = new CheckBox();
            this.cbAz2 = new CheckBox();
            this.cbAz3 = new CheckBox();
            this.cbAz4 = new CheckBox();
            this.cbAz5 = new CheckBox();
            this.cbAz6 = new CheckBox();
            this.cbAz7 = new CheckBox();
            this.cbFj = new CheckBox();
            this.cbCgaz = new CheckBox();
            this.cbCgtj = new CheckBox();
            this.cbFjjg = new CheckBox();
            this.cbSzwh = new CheckBox();
            this.cbGjz = new CheckBox();
            this.cbZps = new CheckBox();
            this.cbGzw = new CheckBox();
            this.cbYl = new CheckBox();
            this.cb24Zps = new CheckBox();
            this.cbFg = new CheckBox();
            this.cbBp = new CheckBox();
            this.cbCsdlwjxf = new CheckBox();
            this.ckbAddKh = new CheckBox();
            this.ckbMultiplySl = new CheckBox();
            this.ckbUseBh = new CheckBox();
            this.btnImportBHs = new Button();
            this.btnSelectAll = new Button();
            this.btnUnselectAll = new Button();
            this.btnInvert = new Button();
            this.btnSaveAs = new Button();
            this.btnExe = new Button();
            this.btnClose = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbSz);
            this.groupBox1.Controls.Add(this.cbAz1);
            this.groupBox1.Controls.Add(this.cbAz2);
            this.groupBox1.Controls.Add(this.cbAz3);
            this.groupBox1.Controls.Add(this.cbAz4);
            this.groupBox1.Controls.Add(this.cbAz5);
            this.groupBox1.Controls.Add(this.cbAz6);
            this.groupBox1.Controls.Add(this.cbAz7);
            this.groupBox1.Controls.Add(this.cbFj);
            this.groupBox1.Controls.Add(this.cbCgaz);
            this.groupBox1.Controls.Add(this.cbCgtj);
            this.groupBox1.Controls.Add(this.cbFjjg);
            this.groupBox1.Controls.Add(this.cbSzwh);
            this.groupBox1.Controls.Add(this.cbGjz);
            this.groupBox1.Controls.Add(this.cbZps);
            this.groupBox1.Controls.Add(this.cbGzw);
            this.groupBox1.Controls.Add(this.cbYl);
            this.groupBox1.Controls.Add(this.cb24Zps);
            this.groupBox1.Controls.Add(this.cbFg);
            this.groupBox1.Controls.Add(this.cbBp);
            this.groupBox1.Controls.Add(this.cbCsdlwjxf);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 205);
            this.groupBox1.TabStop = false;
            // 
            // cbSz
            // 
            this.cbSz.AutoSize = true;
            this.cbSz.Location = new System.Drawing.Point(15, 22);
            this.cbSz.Name = "cbSz";
            // 
            // cbAz1
            // 
            this.cbAz1.AutoSize = true;
            this.cbAz1.Location = new System.Drawing.Point(15, 47);
            this.cbAz1.Name = "cbAz1";
            // 
            // cbAz2
            // 
            this.cbAz2.AutoSize = true;
            this.cbAz2.Location = new System.Drawing.Point(15, 72);
            this.cbAz2.Name = "cbAz2";
            // 
            // cbAz3
            // 
            this.cbAz3.AutoSize = true;
            this.cbAz3.Location = new System.Drawing.Point(15, 97);
            this.cbAz3.Name = "cbAz3";
            // 
            // cbAz4
            // 
            this.cbAz4.AutoSize = true;
            this.cbAz4.Location = new System.Drawing.Point(15, 122);
            this.cbAz4.Name = "cbAz4";
            // 
            // cbAz5
            // 
            this.cbAz5.AutoSize = true;
            this.cbAz5.Location = new System.Drawing.Point(15, 147);
            this.cbAz5.Name = "cbAz5";
            // 
            // cbAz6
            // 
            this.cbAz6.AutoSize = true;
            this.cbAz6.Location = new System.Drawing.Point(15, 172);
            this.cbAz6.Name = "cbAz6";
            // 
            // cbAz7
            // 
            this.cbAz7.AutoSize = true;
            this.cbAz7.Location = new System.Drawing.Point(175, 22);
            this.cbAz7.Name = "cbAz7";
            // 
            // cbFj
            // 
            this.cbFj.AutoSize = true;
            this.cbFj.Location = new System.Drawing.Point(175, 47);
            this.cbFj.Name = "cbFj";
            // 
            // cbCgaz
            // 
            this.cbCgaz.AutoSize = true;
            this.cbCgaz.Location = new System.Drawing.Point(175, 72);
            this.cbCgaz.Name = "cbCgaz";
            // 
            // cbCgtj
            // 
            this.cbCgtj.AutoSize = true;
            this.cbCgtj.Location = new System.Drawing.Point(175, 97);
            this.cbCgtj.Name = "cbCgtj";
            // 
            // cbFjjg
            // 
            this.cbFjjg.AutoSize = true;
            this.cbFjjg.Location = new System.Drawing.Point(175, 122);
            this.cbFjjg.Name = "cbFjjg";
            // 
            // cbSzwh
            // 
            this.cbSzwh.AutoSize = true;
            this.cbSzwh.Location = new System.Drawing.Point(175, 147);
            this.cbSzwh.Name = "cbSzwh";
            // 
            // cbGjz
            // 
            this.cbGjz.AutoSize = true;
            this.cbGjz.Location = new System.Drawing.Point(175, 172);
            this.cbGjz.Name = "cbGjz";
            // 
            // cbZps
            // 
            this.cbZps.AutoSize = true;
            this.cbZps.Location = new System.Drawing.Point(335, 22);
            this.cbZps.Name = "cbZps";
            // 
            // cbGzw
            // 
            this.cbGzw.AutoSize = true;
            this.cbGzw.Location = new System.Drawing.Point(335, 47);
            this.cbGzw.Name = "cbGzw";
            // 
            // cbYl
            // 
            this.cbYl.AutoSize = true;
            this.cbYl.Location = new System.Drawing.Point(335, 72);
            this.cbYl.Name = "cbYl";
            // 
            // cb24Zps
            // 
            this.cb24Zps.AutoSize = true;
            this.cb24Zps.Location = new System.Drawing.Point(335, 97);
            this.cb24Zps.Name = "cb24Zps";
            // 
            // cbFg
            // 
            this.cbFg.AutoSize = true;
            this.cbFg.Location = new System.Drawing.Point(335, 122);
            this.cbFg.Name = "cbFg";
            // 
            // cbBp
            // 
            this.cbBp.AutoSize = true;
            this.cbBp.Location = new System.Drawing.Point(335, 147);
            this.cbBp.Name = "cbBp";
            // 
            // cbCsdlwjxf
            // 
            this.cbCsdlwjxf.AutoSize = true;
            this.cbCsdlwjxf.Location = new System.Drawing.Point(335, 172);
            this.cbCsdlwjxf.Name = "cbCsdlwjxf";
            // 
            // ckbAddKh
            // 
            this.ckbAddKh.AutoSize = true;
            this.ckbAddKh.Location = new System.Drawing.Point(12, 229);
            this.ckbAddKh.Name = "ckbAddKh";
            // 
            // ckbMultiplySl
            // 
            this.ckbMultiplySl.AutoSize = true;
            this.ckbMultiplySl.Location = new System.Drawing.Point(140, 229);
            this.ckbMultiplySl.Name = "ckbMultiplySl";
            // 
            // ckbUseBh
            // 
            this.ckbUseBh.AutoSize = true;
            this.ckbUseBh.Location = new System.Drawing.Point(280, 229);
            this.ckbUseBh.Name = "ckbUseBh";
            this.ckbUseBh.CheckedChanged += new System.EventHandler(this.ckbUseBh_CheckedChanged);
            // 
            // btnImportBHs
            // 
            this.btnImportBHs.Enabled = false;
            this.btnImportBHs.Location = new System.Drawing.Point(417, 225);
            this.btnImportBHs.Name = "btnImportBHs";
            this.btnImportBHs.Size = new System.Drawing.Size(91, 23);
            this.btnImportBHs.Text = "导入编号";
            this.btnImportBHs.UseVisualStyleBackColor = true;
            this.btnImportBHs.Click += new System.EventHandler(this.btnImportBHs_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(12, 264);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.Location = new System.Drawing.Point(93, 264);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnUnselectAll.Text = "全不选";
            this.btnUnselectAll.UseVisualStyleBackColor = true;
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            // 
            // btnInvert
            // 
            this.btnInvert.Location = new System.Drawing.Point(174, 264);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(75, 23);
            this.btnInvert.Text = "反选";
            this.btnInvert.UseVisualStyleBackColor = true;
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(271, 264);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(75, 23);
            this.btnSaveAs.Text = "另存为";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnExe
            // 
            this.btnExe.Location = new System.Drawing.Point(352, 264);
            this.btnExe.Name = "btnExe";
            this.btnExe.Size = new System.Drawing.Size(75, 23);
            this.btnExe.Text = "执行";
            this.btnExe.UseVisualStyleBackColor = true;
            this.btnExe.Click += new System.EventHandler(this.btnExe_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(433, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // 自动套定额窗口
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ckbAddKh);
            this.Controls.Add(this.ckbMultiplySl);
            this.Controls.Add(this.ckbUseBh);
            this.Controls.Add(this.btnImportBHs);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnUnselectAll);
            this.Controls.Add(this.btnInvert);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnExe);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "自动套定额窗口";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "自动套定额";
            this.FormClosed += new FormClosedEventHandler(this.自动套定额窗口_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Node in the quota category tree. Children stays null for leaves, so callers must check it
    /// before iterating.
    /// </summary>
    public class DeCatalog
    {
        private string _id;

        /// <summary>
        /// A node whose Idx is never set reads "0", a value that int.Parse accepts if the node ends
        /// up as a root.
        /// </summary>
        private string _idx="0";

        private string _name;

        private string _parentId;

        private string _condition;

        private List<DeCatalog> _children;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string ParentID
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        public List<DeCatalog> Children
        {
            get { return _children; }
            set { _children = value; }
        }

        public DeCatalog()
        {

        }

        /// <summary>
        /// Reads the columns code, powers, name and c_code, then returns only root nodes, with
        /// descendants attached through Children. An empty table gives an empty list.
        /// </summary>
        public static List<DeCatalog> GenDeCatalogs(DataTable dataTable)
        {
            // Every row first becomes one node, in table order. A missing column makes the DataRow
            // indexer throw ArgumentException.
            var deCatalogs = new List<DeCatalog>();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var dr = dataTable.Rows[i];
                deCatalogs.Add(new DeCatalog()
                {
                    Id = dr["code"].ToString(),
                    Idx = dr["powers"].ToString(),
                    Name = dr["name"].ToString(),
                    ParentID = dr["c_code"].ToString(),
                });
            }

            // Keys are the row positions. They serve as handles, so attached nodes can still be
            // removed by key after sorting has reordered them.
            var dictSource = new Dictionary<int, DeCatalog>();
            for (var i = 0; i < deCatalogs.Count; i++)
            {
                dictSource[i] = deCatalogs[i];
            }

            // Stable sort by the length of powers. Rows with equal length keep their table order,
            // and that order decides sibling order.
            var dictBuild = dictSource.OrderBy(x => x.Value.Idx.Length)
                .ToDictionary(x => x.Key, x => x.Value);

            var buildLst = new List<KeyValuePair<int, DeCatalog>>();
            // Example: row A (code 1, powers 1, a c_code matching no code), row B (code 2, powers
            // 11, c_code 1) and row C (code 3, powers 12, c_code 1) sort as A, B, C. Walking back,
            // C goes under A, then B is inserted before C. A ends up with children B and C, finds
            // no parent and stays a root.
            var maxIdx = dictBuild.Count - 1;
            // Walking backwards while inserting at index 0 leaves each parent's children in
            // forward sorted order.
            for (int i = maxIdx; i >= 0; i--)
            {
                var dicElem = dictBuild.ElementAt(i);
                var sParID = dicElem.Value.ParentID;
                // The parent search covers every node, including ones already attached, so nesting
                // of any depth works. With duplicate codes, the first in sorted order wins. Each
                // step scans the whole dictionary, so the cost grows quadratically.
                var elemParID = dictBuild.FirstOrDefault(x => x.Value.Id == sParID);
                // A node whose ParentID matches no code is never added to buildLst, so it stays in
                // dictBuild and comes out as a root.
                if (elemParID.Value != null)
                {
                    if (elemParID.Value.Children == null)
                    {
                        elemParID.Value.Children = new List<DeCatalog>();
                    }

                    elemParID.Value.Children.Insert(0, dicElem.Value);
                    buildLst.Add(dicElem);
                }
            }

            // Removal happens after the loop because ElementAt indices must stay fixed while
            // walking.
            foreach (var elem in buildLst)
            {
                // Attached nodes stay reachable through their parents' Children; only their
                // top-level entries are removed.
                dictBuild.Remove(elem.Key);
            }

            // Root powers must parse as integers, or int.Parse throws.
            deCatalogs = dictBuild.Select(x => x.Value).OrderBy(y => int.Parse(y.Idx)).ToList();
            // Roots are ordered by numeric value, so powers 10 comes after 9 instead of between 1
            // and 2 as text order would place it.
            return deCatalogs;
        }

    }
}
