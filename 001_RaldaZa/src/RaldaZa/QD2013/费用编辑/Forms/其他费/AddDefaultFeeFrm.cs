/*
 * Builds a modal dialog whose tabs come from the fee template that QtxmXxDB.GetQtxmXxMb returns
 * for the _bl string, then gathers the rows edited in those tabs for the caller. The constructor
 * runs InitializeComponent, then Init, which calls DynamicallyBuildComponents to replace the
 * designer tab with generated ones. Clicking OK runs CloseQuery, which checks each grouped tab and
 * refills _SelectedQtxmXxFyTables before the dialog closes. The caller should call AfterAccept
 * only after an OK result, because CloseQuery is the only code that fills the list.
 */
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using RaldaZa.QD2013.DataCenter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace RaldaZa.QD2013.费用编辑.Forms.其他费
{
    public class AddDefaultFeeFrm : Form
    {
        private string _Mbmc;
        private string _bl;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlDynamicPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;

        /// <summary>
        /// 添加默认费用
        /// </summary>
        public AddDefaultFeeFrm(string mbmc, string bl)
        {
            this._bl = bl;
            this._Mbmc = mbmc;
            // The list is created before Init, so CloseQuery can always clear it and AfterAccept
            // never receives null.
            this._SelectedQtxmXxFyTables = new List<QtxmXxFyTable>();
            InitializeComponent();
            // Init has to follow InitializeComponent, since it clears and refills tabControl1,
            // which InitializeComponent creates.
            Init();

            // pnlDynamicPanel_Paint reads this array and draws one line for each entry after the
            // first.
            wds = new int[3];//最小分组数
        }

        /// <summary>
        /// Only CloseQuery fills this list, and it clears it at the start of every run, so a second
        /// OK click does not duplicate rows.
        /// </summary>
        private List<QtxmXxFyTable> _SelectedQtxmXxFyTables;
        /// <summary>
        /// 设置当前的依据注册和按不同风格修改弹出窗
        /// </summary>
        private void Init()
        {
            DynamicallyBuildComponents(QtxmXxDB.GetQtxmXxMb(_bl));
        }
        private int[] wds;
        private int _row;
        #region 动态构建组件
        private int iDefaultRowHeight;
        private int headheight;
        /// <summary>
        /// 动态构建组件
        /// </summary>
        private void DynamicallyBuildComponents(QtxmXxMb qtxmXxMb)
        {
            // Clearing both collections removes the designer's tabPage1 and its pnlDynamicPanel,
            // so only generated tabs remain.
            tabControl1.Controls.Clear();
            tabControl1.TabPages.Clear();
            // The "其它" group becomes one detail tab per detail item plus at most one tab for
            // safety fee items; every other group becomes a single P_GroupControl tab.
            foreach (var group in qtxmXxMb.Group)
            {
                if (group == "其它")
                {
                    // Each matching row gets its own tab titled by its XMMC, so three detail rows
                    // give three tabs.
                    var xmmcQtxmXxTable = qtxmXxMb.CYXXLB.Where(e => NetToolDB.IsDetailItem(e)).ToList();
                    if (xmmcQtxmXxTable.Count > 0)
                    {
                        xmmcQtxmXxTable.ForEach(c =>
                        {
                            var tabPage = new TabPage(c.XMMC);
                            tabControl1.Controls.Add(tabPage);
                            P_DetailGroupControl p_detailGroupControl = new P_DetailGroupControl();
                            // Each detail tab binds only its own item c.
                            p_detailGroupControl.BindData(xmmcQtxmXxTable.Where(x => x == c).ToList(), _bl);
                            tabPage.Controls.Add(p_detailGroupControl);
                            p_detailGroupControl.Dock = DockStyle.Fill;
                            p_detailGroupControl.vgridControl.Cells[1, 1].Visible = false;
                            p_detailGroupControl.vgridControl.Cells[2, 1].Visible = false;
                            // Inside this branch the group test always holds, so hiding row
                            // headers 1 and 2 and clearing the merge views depends only on XH
                            // being "1".
                            if (group == "其它" && c.XH == "1")
                            {
                                p_detailGroupControl.vgridControl.RowHeaders[1].Visible = false;
                                p_detailGroupControl.vgridControl.RowHeaders[2].Visible = false;
                                p_detailGroupControl.vgridControl.Cells[1, 0].RowMergeView = null;
                                p_detailGroupControl.vgridControl.Cells[2, 0].RowMergeView = null;
                            }
                        });
                    }
                    // All safety fee rows share one tab and one control, unlike detail rows.
                    var xmmcQtxmXxTable1 = qtxmXxMb.CYXXLB.Where(e =>
                    {
                        return NetToolDB.IsAqwmsgfItem(e);
                    }).ToList();
                    if (xmmcQtxmXxTable1.Count > 0)
                    {
                        var tabPage = new TabPage("安全文明施工费");
                        tabControl1.Controls.Add(tabPage);
                        P_DetailGroupControl p_detailGroupControl = new P_DetailGroupControl();
                        p_detailGroupControl.BindData(xmmcQtxmXxTable1, _bl);
                        tabPage.Controls.Add(p_detailGroupControl);
                        p_detailGroupControl.Dock = DockStyle.Fill;
                    }
                    // Skips the generic tab below, so "其它" never gets a P_GroupControl tab of its
                    // own.
                    continue;
                }
                var tabePage = new TabPage(group);
                tabControl1.Controls.Add(tabePage);
                P_GroupControl p_groupControl = new P_GroupControl();
                // Rows are matched by SFZK equal to the group name; a group with no such rows
                // still gets an empty tab.
                p_groupControl.Data = qtxmXxMb.CYXXLB.Where(e => e.SFZK == group).ToList();
                p_groupControl.BL = _bl;
                tabePage.Size = new Size(507, 291);
                tabePage.Controls.Add(p_groupControl);
                p_groupControl.Dock = DockStyle.Fill;
            }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 事件
        /// <summary>
        /// 单击确定
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string errorMsg; //错误信息
            // On failure the message is shown and DialogResult stays unset, so the dialog stays
            // open for correction.
            if (!CloseQuery(out errorMsg))
            {
                XtraMessageBox.Show(errorMsg);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 关闭窗口查询确认编辑后的数据是否合法有效
        /// </summary>
        /// <returns></returns>
        private bool CloseQuery(out string errorMsg)
        {
            errorMsg = "";
            _SelectedQtxmXxFyTables.Clear();
            foreach (TabPage tabPage in tabControl1.TabPages)
            {
                // Only the first control of each tab is inspected; detail tabs contribute all
                // their bound rows without any check.
                if (tabPage.Controls.Count > 0 && tabPage.Controls[0] is P_DetailGroupControl p1)
                {
                    var data = p1.DataBindHelper.DataBindList;
                    _SelectedQtxmXxFyTables.AddRange(data);
                } 
                if (tabPage.Controls.Count > 0 && tabPage.Controls[0] is P_GroupControl p2)
                {
                    var data = p2.DataBindHelper.DataBindList;
                    // Every selected row must have its QTXMXHJZ_1_CODE equal to the SELECTED_VALUE
                    // of some row in the same tab, selected or not. With three selected rows of
                    // which two find a match, the counts are 3 and 2, so the tab fails; a tab with
                    // nothing selected compares 0 with 0 and passes.
                    if (data.Count(c => c.SELECTED) != data.Count(c => c.SELECTED && data.Any(d => d.SELECTED_VALUE == c.QTXMXHJZ_1_CODE)))
                    {
                        errorMsg = $"{tabPage.Text}项目选择不完整，请完成选择后在进行取费";
                        // Returning here leaves the rows of earlier tabs in the list; the next run
                        // clears them.
                        return false;
                    }
                    _SelectedQtxmXxFyTables.AddRange(data);
                }
            }
            return true;
        }

        /// <summary>
        /// 单击关闭
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 完成数据有效性检验后接受编辑修改的数据并且更新到逻辑数据对象中作为返回结果
        /// </summary>
        /// <param name="addQtxmXxAction"></param>
        public void AfterAccept(Action<List<QtxmXxFyTable>> addQtxmXxAction)
        {
            // Passes the list object itself, holding whatever the last CloseQuery run collected.
            addQtxmXxAction(this._SelectedQtxmXxFyTables);
        }



        private void pnlDynamicPanel_Paint(object sender, PaintEventArgs e)
        {
            var pnl = (Panel)sender;
            var g = e.Graphics;
            for (int i = 1; i < wds.Length; i++)
            {
                // For a three-entry array this draws two full-height lines, at x = wds[1] + 1 and
                // x = wds[2] + 2.
                g.DrawLine(new Pen(SignatureColors.BackColor), wds[i] + i, 0, wds[i] + i, pnl.Height);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter and Esc map to OK and Cancel through AcceptButton and CancelButton; the button
        /// panel is docked at the bottom, below the tab control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDynamicPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDynamicPanel
            // 
            this.pnlDynamicPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDynamicPanel.Name = "pnlDynamicPanel";
            this.pnlDynamicPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDynamicPanel_Paint);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlDynamicPanel);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(507, 291);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Height = 36;
            this.panel2.Name = "panel2";
            // 
            // AddDefaultFeeFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Name = "AddDefaultFeeFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
