/*
 * Applies one integer ratio (sbbl) to the project's material rows from a dialog, then refreshes
 * the editor grids and closes. btnSet_Click walks each material row whose Lb2 is not "zzf" and
 * normalizes its calculation method. For each row whose ratio differs from the target, it also
 * handles the related rows from GetMyFbfxHzCl and the main-material summary rows that
 * GetBtClHzItems reads from the document cache. A zero target writes only those related and
 * summary rows, directly. A non-zero target changes the row and then them through
 * ChangeClRateByXxjmtj or ChangeClRateByScj, chosen by the radio buttons.
 */
using RaldaZa.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.BLL;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 智能设置主材选价比例
    /// </summary>
    public class AutoSetZyclSbForm : BaseDocumentExpansionView
    {
        /// <summary>
        /// DocumentWorkspace
        /// </summary>
        public IDocumentWorkspace DocumentWorkspace
        {
            // btnSet_Click dereferences the backing field in its first statement, so the workspace
            // has to be assigned before the 设置 button is clicked.
            get { return documentWorkspace; }
            set { documentWorkspace = value; }
        }

        /// <summary>
        /// 文档工作区
        /// </summary>
        private IDocumentWorkspace documentWorkspace;

        /// <summary>
        /// Holds the designer components container; Dispose releases it only when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Gates only the related rows from GetMyFbfxHzCl. The cache summary rows from
        /// GetBtClHzItems are processed whether or not this is checked. The designer checks it by
        /// default.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAutoMergeSameCl;
        /// <summary>
        /// When checked, rows with Is甲供材料 set are skipped as the main row and also inside every
        /// related-row and summary-row pass. The designer checks it by default.
        /// </summary>
        private System.Windows.Forms.CheckBox chkJgClNoMerge;
        /// <summary>
        /// Selects the 修正价 path through ChangeClRateByXxjmtj. When unchecked, the market-price path
        /// runs, and that path's button is the designer default.
        /// </summary>
        private System.Windows.Forms.RadioButton rbnJZJequalXXJ;
        private System.Windows.Forms.RadioButton rbnJZJequalSCJ;
        /// <summary>
        /// Holds the target ratio. The designer default "0" sends a run into the zero-target
        /// branches.
        /// </summary>
        private RaldaZa.Framework.UIBase.TextBoxEx edtBL;
        /// <summary>
        /// Parsed even when no row uses 按分项计算3, so non-numeric text here stops the whole run.
        /// </summary>
        private RaldaZa.Framework.UIBase.TextBoxEx edtFXCBFD;
        private RaldaZa.Framework.UIBase.ButtonEx btnSet;
        private RaldaZa.Framework.UIBase.ButtonEx btnCancel;
        private CheckBox checkBox1;
        private Panel panel1;
        private RadioButton rbtSz;
        private RadioButton rbtFwjz;
        private RaldaZa.Framework.UIBase.ButtonEx buttonEx1;

        /// <summary>
        /// 构造
        /// </summary>
        public AutoSetZyclSbForm()
        {
            InitializeComponent();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // Stops before any row is changed when the main-material summary cache is missing from
            // the document cache.
            var zyclHzList = documentWorkspace.CurrentDocumentWorkStation.DocumentCache.GetObject<List<ClHzItem>>(RaldaZa.QD2013.QDBusiness.Define.CACHE_ZYCLHZLIST);
            if (zyclHzList == null)
            {
                MessageBoxEx.Show("未找到主材汇总缓存！");
                return;
            }

            // Empty or non-numeric text shows a message. Both fields are parsed before the
            // loop, so bad input stops the handler before any row changes.
            int targetBl;
            if (!int.TryParse(edtBL.Text, out targetBl))
            {
                MessageBoxEx.Show("请输入整数比例！");
                return;
            }
            // Read once, before the loop. Both price passes use this value instead of re-reading
            // the radio buttons.
            bool isXxj = rbnJZJequalXXJ.Checked;

            //处理
            int curBl;
            int curFxcbfd;
            if (!int.TryParse(edtFXCBFD.Text.Trim(), out curFxcbfd))
            {
                MessageBoxEx.Show("请输入整数比例！");
                return;
            }

            // The literal is on the left, so a row with a null Lb2 does not throw and is included.
            foreach (var cl in
                from u in Globals.GlobalGfxmdl.GetAllCls() where !"zzf".Equals(u.Lb2) select u)
            {
                // Captured before the method normalization. The equal-ratio skip compares against
                // this value, not against anything written later in the iteration.
                curBl = cl.sbbl;
                // Owner-supplied rows are skipped before the calculation-method normalization
                // below, so they keep their current method as well as their ratio.
                if (chkJgClNoMerge.Checked && cl.Is甲供材料)
                    continue;

                // This normalization runs before the equal-ratio skip, so rows already at the
                // target still get their method or fxcbfd updated. Rows on "按分项计算3" take the
                // entered value. Every other method is reset to "正常计算".
                if (cl.fxfyjsff == "按分项计算3")
                {
                    cl.fxcbfd = curFxcbfd;
                }
                else
                {
                    if (cl.fxfyjsff != "正常计算")
                    {
                        cl.fxfyjsff = "正常计算";
                    }
                }

                // A row already at the target ratio is skipped here, so its related summary rows
                // are left unchanged even if their own ratio differs.
                if (curBl == targetBl)
                    continue;

                // This is only set in the zero-target branches. ReCalFwfIsCxzx therefore runs only
                // when the target is 0 and at least one related summary row was changed.
                bool isRecalFwf = false;
                var sameRqClhz = Globals.GlobalGfxmdl.GetMyFbfxHzCl(cl);
                // A null result is treated like an empty list, so such a row goes on to its
                // summary rows only.
                if (null != sameRqClhz && chkAutoMergeSameCl.Checked)
                {
                    sameRqClhz.ForEach(u =>
                    {
                        if (chkJgClNoMerge.Checked && u.Is甲供材料)
                            return;

                        // The cl != u test excludes the material row itself from its related rows.
                        if ((cl != u && u.sbbl != targetBl))
                        {
                            // A zero target is written directly through ChangeSbBlWithoutOthers
                            // and a rate recalculation. Non-zero targets are applied further down
                            // through the price-based methods.
                            if (targetBl == 0)
                            {
                                isRecalFwf = true;
                                u.ChangeSbBlWithoutOthers(targetBl, false, false);
                                u.ReCalPropertiesForRate();
                            }
                        }
                    });
                }

                //本体的汇总主材行(不依赖于缓存但依赖于fbfx的值)
                GetBtClHzItems(cl, this.documentWorkspace).ForEach(u =>
                {
                    if (chkJgClNoMerge.Checked && u.Is甲供材料)
                        return;

                    // There is no cl != u test here, unlike the related-row pass. Membership comes
                    // only from the SameMaterial filter in GetBtClHzItems.
                    if (u.sbbl != targetBl)
                    {
                        if (targetBl == 0)
                        {
                            isRecalFwf = true;
                            u.ChangeSbBlWithoutOthers(targetBl, false, false);
                            u.ReCalPropertiesForRate();
                        }
                    }
                });

                // For a non-zero target, the row itself is changed first, then its related rows,
                // then its summary rows. Each uses the price source chosen by the radio buttons.
                if (targetBl != 0)
                {
                    if (isXxj)
                    {
                        ChangeClRateByXxjmtj(cl, targetBl);
                    }
                    else
                    {
                        //选市场价的处理
                        ChangeClRateByScj(cl, targetBl);
                    }

                    if (sameRqClhz != null && chkAutoMergeSameCl.Checked)
                    {
                        //本费汇总材料
                        sameRqClhz.ForEach(u =>
                        {
                            if (chkJgClNoMerge.Checked && u.Is甲供材料)
                                return;

                            // Same filter as the zero-target pass. Example: with target 50, a
                            // related row at 30 is repriced, while one already at 50 is left as it
                            // is.
                            if ((cl != u && u.sbbl != targetBl))
                            {
                                if (isXxj)
                                {
                                    ChangeClRateByXxjmtj(u, targetBl);
                                }
                                else
                                {
                                    ChangeClRateByScj(u, targetBl);
                                }
                            }
                        });
                    }

                    //本体的汇总主材行--全部汇总的
                    GetBtClHzItems(cl, documentWorkspace).ForEach(u =>
                    {
                        if (chkJgClNoMerge.Checked && u.Is甲供材料)
                            return;

                        if ((u.sbbl != targetBl))
                        {
                            if (isXxj)
                            {
                                ChangeClRateByXxjmtj(u, targetBl);
                            }
                            else
                            {
                                ChangeClRateByScj(u, targetBl);
                            }
                        }
                    });
                }

                if (isRecalFwf)
                {
                    cl.ReCalFwfIsCxzx();
                }
            }

            //刷新
            
            documentWorkspace.txtDocumentContent.Document.ClearUndo();
            // The grids and the view are refreshed once, after all rows have been processed,
            // rather than per row.
            documentWorkspace.EditorView.txtBLTQD.RefreshGridData();
            documentWorkspace.EditorView.txtYsClhzb.RefreshGridData();
            documentWorkspace.EditorView.txtZYCLHZB.RefreshGridData();
            documentWorkspace.CurrentDocumentWorkStation.MvpPresenter.RefreshView();
            // The dialog closes only here, after a completed run. Each earlier message return
            // leaves it open so the input can be corrected.
            btnCancel_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// The tax rate is 16 when isxf is 1. Otherwise it comes from the fee entry matching the
        /// row's fylb and feetype. If no entry matches, the zfjsCfg default is kept.
        /// </summary>
        private bool ReCalcShDjByZZSL(ClItem cl)
        {
            // The freshly created zfjsCfg supplies the default settingscsk that is kept when no
            // fee entry matches.
            zfjsCfg zfjsCfg = new zfjsCfg();

            //取得税率、将市场价改为未税
            if (cl.isxf == 1)
                zfjsCfg.settingscsk = 16;
            else
            {
                // Find returns the first entry that matches both fylb and fyType. Later entries
                // with the same pair are ignored.
                FyfItem yfyItem = Globals.GlobalGfxmdl.FyList.Find(delegate (FyfItem rs) {
                    return rs.fylb == cl.fylb && rs.fyType == cl.feetype;
                });
                if (null != yfyItem)
                    zfjsCfg.settingscsk = yfyItem.sl;
            }

            // ChangeClRateByScj does not use this result. A false return still goes on to
            // ReCalPropertiesForRate.
            return cl.materialchklist.ReCalcShDjByZZSL(cl, zfjsCfg.settingscsk);
        }

        /// <summary>
        /// Here isxf is read from the summary row, but the fee entry is matched on the material
        /// row. Without a matching entry nothing is recalculated and true is returned.
        /// </summary>
        private bool ReCalcShDjByZZSL(ClItem cl, ClHzItem clHzItem)
        {
            zfjsCfg zfjsCfg = new zfjsCfg();

            //取得税率、将市场价改为未税
            if (clHzItem.isxf == 1)
                zfjsCfg.settingscsk = 16;
            else
            {
                FyfItem yfyItem = Globals.GlobalGfxmdl.FyList.Find(delegate (FyfItem rs) {
                    return rs.fylb == cl.fylb && rs.fyType == cl.feetype;
                });
                if (null != yfyItem)
                    zfjsCfg.settingscsk = yfyItem.sl;
            }

            List<MaterialCheckItem> materialCheckItems;
            // The check items come from the summary row, while the recalculation receives the
            // material row cl and the rate chosen above.
            materialCheckItems = clHzItem.materialchklist.GetAllMaterialChecks();

            bool calOk = true;
            FyfItem yfyItemTmp = Globals.GlobalGfxmdl.FyList.Find(delegate (FyfItem rs) {
                return rs.fylb == cl.fylb && rs.fyType == cl.feetype;
            });
            // This repeats the lookup above. Example: with isxf 1 and no matching entry, the rate
            // of 16 is chosen but never applied, and true is returned.
            if (null != yfyItemTmp)
            {
                if (!materialCheckItems.ReCalcShDjByZZSL(cl, zfjsCfg.settingscsk))
                    calOk = false;
            }

            return calOk;
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清理所有的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here. The base Dispose call runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.label1 = new System.Windows.Forms.Label();
            this.edtBL = new RaldaZa.Framework.UIBase.TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.rbnJZJequalXXJ = new System.Windows.Forms.RadioButton();
            this.rbnJZJequalSCJ = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.chkAutoMergeSameCl = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSet = new RaldaZa.Framework.UIBase.ButtonEx();
            this.btnCancel = new RaldaZa.Framework.UIBase.ButtonEx();
            this.chkJgClNoMerge = new System.Windows.Forms.CheckBox();
            this.edtFXCBFD = new RaldaZa.Framework.UIBase.TextBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtSz = new System.Windows.Forms.RadioButton();
            this.rbtFwjz = new System.Windows.Forms.RadioButton();
            this.buttonEx1 = new RaldaZa.Framework.UIBase.ButtonEx();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = " 设置失败的";
            // 
            // edtBL
            // 
            this.edtBL.Location = new System.Drawing.Point(93, 33);
            this.edtBL.Name = "edtBL";
            this.edtBL.Size = new System.Drawing.Size(47, 21);
            this.edtBL.TabIndex = 1;
            this.edtBL.Text = "0";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(96, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 15);
            this.label2.TabIndex = 2;
            // 
            // rbnJZJequalXXJ
            // 
            this.rbnJZJequalXXJ.Location = new System.Drawing.Point(3, 8);
            this.rbnJZJequalXXJ.Name = "rbnJZJequalXXJ";
            this.rbnJZJequalXXJ.Size = new System.Drawing.Size(196, 24);
            this.rbnJZJequalXXJ.TabIndex = 4;
            this.rbnJZJequalXXJ.Text = "修正价（材料明细表和市场价）";
            // 
            // rbnJZJequalSCJ
            // 
            this.rbnJZJequalSCJ.Checked = true;
            this.rbnJZJequalSCJ.Location = new System.Drawing.Point(8, 29);
            this.rbnJZJequalSCJ.Name = "rbnJZJequalSCJ";
            this.rbnJZJequalSCJ.Size = new System.Drawing.Size(100, 24);
            this.rbnJZJequalSCJ.TabIndex = 3;
            this.rbnJZJequalSCJ.TabStop = true;
            this.rbnJZJequalSCJ.Text = "市场价";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(131, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "的主材行，选择按";
            // 
            // chkAutoMergeSameCl
            // 
            this.chkAutoMergeSameCl.Checked = true;
            this.chkAutoMergeSameCl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoMergeSameCl.Location = new System.Drawing.Point(19, 58);
            this.chkAutoMergeSameCl.Name = "chkAutoMergeSameCl";
            this.chkAutoMergeSameCl.Size = new System.Drawing.Size(300, 24);
            this.chkAutoMergeSameCl.TabIndex = 6;
            this.chkAutoMergeSameCl.Text = "按费用汇总表和主材汇总表汇总主材，对各费用自动进行调价";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 0;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(240, 234);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(80, 25);
            this.btnSet.TabIndex = 8;
            this.btnSet.Text = "设置";
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(350, 234);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkJgClNoMerge
            // 
            this.chkJgClNoMerge.Checked = true;
            this.chkJgClNoMerge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkJgClNoMerge.Location = new System.Drawing.Point(19, 90);
            this.chkJgClNoMerge.Name = "chkJgClNoMerge";
            this.chkJgClNoMerge.Size = new System.Drawing.Size(300, 24);
            this.chkJgClNoMerge.TabIndex = 6;
            this.chkJgClNoMerge.Text = "甲供材不进行汇总";
            // 
            // edtFXCBFD
            // 
            this.edtFXCBFD.Location = new System.Drawing.Point(110, 165);
            this.edtFXCBFD.Name = "edtFXCBFD";
            this.edtFXCBFD.Size = new System.Drawing.Size(47, 21);
            this.edtFXCBFD.TabIndex = 1;
            this.edtFXCBFD.Text = "0";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(161, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "（%），则按固定比例";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(240, 34);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 24);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "修改后只选中";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtSz);
            this.panel1.Controls.Add(this.rbtFwjz);
            this.panel1.Location = new System.Drawing.Point(19, 119);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(422, 37);
            this.panel1.TabIndex = 11;
            // 
            // rbtSz
            // 
            this.rbtSz.AutoSize = true;
            this.rbtSz.Checked = true;
            this.rbtSz.Location = new System.Drawing.Point(323, 8);
            this.rbtSz.Name = "rbtSz";
            this.rbtSz.Size = new System.Drawing.Size(47, 16);
            this.rbtSz.TabIndex = 1;
            this.rbtSz.TabStop = true;
            this.rbtSz.Text = "设置";
            this.rbtSz.UseVisualStyleBackColor = true;
            // 
            // rbtFwjz
            // 
            this.rbtFwjz.AutoSize = true;
            this.rbtFwjz.Location = new System.Drawing.Point(234, 8);
            this.rbtFwjz.Name = "rbtFwjz";
            this.rbtFwjz.Size = new System.Drawing.Size(47, 16);
            this.rbtFwjz.TabIndex = 0;
            this.rbtFwjz.Text = "费外";
            this.rbtFwjz.UseVisualStyleBackColor = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.Location = new System.Drawing.Point(240, 156);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(80, 25);
            this.buttonEx1.TabIndex = 12;
            this.buttonEx1.Text = "加固补强";
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // AutoSetZyclSbForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 265);
            this.Controls.Add(this.buttonEx1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.chkAutoMergeSameCl);
            this.Controls.Add(this.chkJgClNoMerge);
            this.Controls.Add(this.rbnJZJequalXXJ);
            this.Controls.Add(this.rbnJZJequalSCJ);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edtFXCBFD);
            this.Controls.Add(this.edtBL);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Location = new System.Drawing.Point(496, 473);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoSetZyclSbForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "智能调价";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        /// <summary>
        /// The main material summary rows (本体的汇总主材行) of cl's material in the workspace's cache.
        /// </summary>
        private List<ClHzItem> GetBtClHzItems(ClItem cl, IDocumentWorkspace workspace)
        {
            // Uses the same cache key that btnSet_Click checks. When the entry is missing, an
            // empty list is returned, so the caller's ForEach does nothing.
            var zyclHzList = workspace.CurrentDocumentWorkStation.DocumentCache.GetObject<List<ClHzItem>>(RaldaZa.QD2013.QDBusiness.Define.CACHE_ZYCLHZLIST);
            if (zyclHzList == null)
                return new List<ClHzItem>();
            // ToList builds a new list on every call, so the two ForEach passes in btnSet_Click
            // each iterate their own list for the same material.
            return zyclHzList.Where(u => GlobalProjectModel.SameMaterial(u, cl)).ToList();
        }

        /// <summary>
        /// Sets the ratio and takes the information price (修正价) as the checked price.
        /// </summary>
        private void ChangeClRateByXxjmtj(ClItem cl, int targetBl)
        {
            // The ratio is written first so that ReCalPropertiesForRate, run last, sees both the
            // new ratio and the price recalculated by ReCalcShDjByXXJ.
            cl.ChangeSbBlWithoutOthers(targetBl, false, false);
            cl.ReCalcShDjByXXJ();
            cl.ReCalPropertiesForRate();
        }

        /// <summary>
        /// Sets the ratio and takes the market price, after tax by the line's rate.
        /// </summary>
        private void ChangeClRateByScj(ClItem cl, int targetBl)
        {
            // Same order as ChangeClRateByXxjmtj, but the price step uses the tax rate picked by
            // ReCalcShDjByZZSL, whose result is not checked.
            cl.ChangeSbBlWithoutOthers(targetBl, false, false);
            ReCalcShDjByZZSL(cl);
            cl.ReCalPropertiesForRate();
        }
    }
}
