/*
 * Shows a checklist of ration items and a set of coefficient text boxes, then turns the user's
 * choices into a KhsOpr of batch conversion factors. The caller must set WorkSpace before calling
 * Init, because Init reads WorkSpace.CurFbFxBase and WorkSpace.Config, and must call BindRations
 * to fill the list before reading RationList or QDList. Init restores text-box, check-box and
 * radio values saved through WindowUti, and btnOK_Click writes them back and closes with
 * DialogResult.OK. GetKhsOpr sums weighted values from the given items and then, when chkHSBCP is
 * checked, replaces parts of that result with the typed coefficients. The filter box, the select
 * buttons and MHSS only change which rows are checked, and RationList reads those checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.HsUI
{
    public partial class DeBatchHsForm : Form
    {
        /// <summary>
        /// Only builds the controls; WorkSpace is still unset here, so Init cannot run yet.
        /// </summary>
        public DeBatchHsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backs IsQdHs. Init loads it from config key "IsQdHs", and it decides the groupBox1
        /// caption and whether QDList returns rows or null.
        /// </summary>
        bool _SFQDHS;
        /// <summary>
        /// 是否清单合价
        /// </summary>
        public bool IsQdHs
        {
            get { return _SFQDHS; }
            set { _SFQDHS = value; }
        }

        /// <summary>
        /// Init overwrites this with WorkSpace.CurFbFxBase.FxGljList, replacing any list a caller
        /// set earlier; GetKhsOpr applies its list-linked coefficient branch only when this is
        /// non-null.
        /// </summary>
        List<XmItem> _CZCTSelectedQdItems;
        /// <summary>
        /// 操作册套选中的清单
        /// </summary>
        public List<XmItem> CZCTSelectedQdItems
        {
            get
            {
                return _CZCTSelectedQdItems;
            }
            set
            {
                _CZCTSelectedQdItems = value;
            }
        }

        /// <summary>
        /// Init overwrites this with WorkSpace.CurFbFxBase.FxGclList. btnOK_Click enumerates it
        /// when it flags changed items, so it must hold a list whenever that branch runs.
        /// </summary>
        List<XmItem> _CZCTSelectedDeItems;
        /// <summary>
        /// 操作册套选中的定额
        /// </summary>
        public List<XmItem> CZCTSelectedDeItems
        {
            get { return _CZCTSelectedDeItems; }
            set { _CZCTSelectedDeItems = value; }
        }


        /// <summary>
        /// 定额列表
        /// </summary>
        public IEnumerable<XmItem> RationList
        {
            // Builds a new list on each read, holding the Tag of each checked row in list order.
            // If no row is checked, the list is empty rather than null.
            get
            {
                var rations = new List<XmItem>();
                foreach (ListViewItem rationItem in lstRations.Items)
                {
                    if (rationItem.Checked == true)
                    {
                        rations.Add((XmItem)rationItem.Tag);
                    }
                }
                return rations;
            }
        }


        /// <summary>
        /// 清单列表
        /// </summary>
        public IEnumerable<XmItem> QDList
        {
            get
            {
                // When IsQdHs is true, this returns the Tag of every row whether it is checked or
                // not. Otherwise it returns null, so callers must test for null before
                // enumerating.
                if (IsQdHs != false)
                {
                    var rations = new List<XmItem>();
                    foreach (ListViewItem rationItem in lstRations.Items)
                    {
                        rations.Add((XmItem)rationItem.Tag);
                    }
                    return rations;
                }
                else
                {
                    return null;
                }
          
            }
        }

        IDocumentWorkspace _workSpace;
        /// <summary>
        /// 配置信息
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            get { return _workSpace; }
            set { _workSpace = value; }
        }


        /// <summary>
        /// Each coefficient box falls back to "1" when its config key is missing, and a check box
        /// is ticked only when its stored value is exactly "1". Later steps in this method then
        /// apply rules that depend on the workspace.
        /// </summary>
        public void Init()
        {
            edtRGDJXS.Text = WindowUti.LoadFromConfig("edtRGDJXS", "1");
            edtJXDJXS.Text = WindowUti.LoadFromConfig("edtJXDJXS", "1");
            edtJXRGSLXS.Text = WindowUti.LoadFromConfig("edtJXRGSLXS", "1");
            edtFCDJXS.Text = WindowUti.LoadFromConfig("edtFCDJXS", "1");
            edtSBDJXS.Text = WindowUti.LoadFromConfig("edtSBDJXS", "1");
            edtZCDJXS.Text = WindowUti.LoadFromConfig("edtZCDJXS", "1");
            edtRGSLXS.Text = WindowUti.LoadFromConfig("edtRGSLXS", "1");
            edtFCSLXS.Text = WindowUti.LoadFromConfig("edtFCSLXS", "1");
            edtSBSLXS.Text = WindowUti.LoadFromConfig("edtSBSLXS", "1");
            edtZCSLXS.Text = WindowUti.LoadFromConfig("edtZCSLXS", "1");
            if (WindowUti.LoadFromConfig("chkHSBCP", "") == "1")
            {
                chkHSBCP.Checked = true;
            }
            else
            {
                chkHSBCP.Checked = false;
            }

            if (WindowUti.LoadFromConfig("chkUncludeZC", "1") == "1")
            {
                chkUncludeZC.Checked = true;
            }
            else
            {
                chkUncludeZC.Checked = false;
            }

            if (WindowUti.LoadFromConfig("ceUncludeSb", "0") == "1")
            {
                ceUncludeSb.Checked = true;
            }
            else
            {
                ceUncludeSb.Checked = false;
            }


            // rbnQDDJ wins if both keys were saved as "1". If neither is "1", both radios keep
            // their designer state.
            if (WindowUti.LoadFromConfig("rbnQDDJ", "0") == "1")
            {
                rbnQDDJ.Checked = true;
            }
            else if (WindowUti.LoadFromConfig("rbnDEJJ", "0") == "1")
            {
                rbnDEJJ.Checked = true;
            }
            // IsQdHs must be loaded before the caption choice below, which branches on it.
            IsQdHs = WindowUti.LoadFromConfig("IsQdHs", "0") == "1";

            _CZCTSelectedDeItems = WorkSpace.CurFbFxBase.FxGclList;
            _CZCTSelectedQdItems = WorkSpace.CurFbFxBase.FxGljList;

            //前面显示的设置
            chkHSBCP.Checked = true;
            // By default chkHSBCP is forced on and locked. It is released and cleared only when
            // CxIndexOf finds no "QD" in WsType.
            chkHSBCP.Enabled = false;
            if (WorkSpace.WsType.CxIndexOf("QD") < 0)
            {
                chkHSBCP.Checked = false;
                chkHSBCP.Enabled = true;
            }

            if (IsQdHs)
            {
                groupBox1.Text = "清单合价";
            }
            else
            {
                // Both price-mode radios are hidden only when the FbFx option is off and WsType
                // equals ConstObj.FbGclType, so the user cannot pick a mode there.
                if (WorkSpace.Config.FbFxConfig.Enable_Qqfbhs_Hzfh_Hd == false && WorkSpace.WsType == ConstObj.FbGclType)
                {
                    rbnDEJJ.Visible = false;
                    rbnQDDJ.Visible = false;
                }
                groupBox1.Text = "定额合价";
            }
            // This runs after the unlock above, so it can disable chkHSBCP again without changing
            // its checked state. btnOK_Click uses the same tax-method and standard-code condition
            // to force QdfbfxIsAcceptQD to false.
            if (WorkSpace.CurFbFxBase.CxResultInfo.DqZzfs == "一般计税法" && ConstObj.QdbzDm2013.CxIndexOf(WorkSpace.CurFbFxBase.CxResultInfo.FbBzDm) >= 0)
            {
                chkHSBCP.Enabled = false;
            }

            this.rbtnGc.Visible = true;
            this.rbtndx.Visible = true;
        }


        /// <summary>
        /// 名称、编号模糊检索
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="mcdh"></param>
        void MHSS(string txt, string mcdh)
        {
            // Clearing every check first means that after each keystroke only the current matches
            // stay checked. IndexOf("") returns 0, so an empty filter matches and checks every
            // row. For example, txt "01" checks any row whose NO, BH or TZXMMC contains "01".
            SelectAll(lstRations, false);//首先全部取消
            var xmItems = from ListViewItem rationItem in lstRations.Items where (rationItem.Tag as XmItem).NO.IndexOf(txt) > -1 || (rationItem.Tag as XmItem).BH.IndexOf(txt) > -1 || (rationItem.Tag as XmItem).TZXMMC.IndexOf(txt) > -1 select rationItem;

            foreach (ListViewItem rationItem in xmItems)
            {
                rationItem.Checked = true;//再勾选匹配项
            }
        }

        /// <summary>
        /// Starts every listed field at zero and adds each item's matching property into it, so an
        /// empty list returns all zeros. For example, RgCost values of 10 and 5 give RCGL 15. Some
        /// targets take differently named sources: RCGL sums RgCost and JXEDDJXS sums JXF.
        /// </summary>
        public static KhsOpr GenKhsOpr(List<XmItem> deItems)
        {
            var addKhsOpr = new KhsOpr
            {
                JLGZJEXS = 0,
                FCS = 0,
                SK = 0,
                RCGL = 0,
                QYGL = 0,
                QT = 0,
                JXEDDJXS = 0,
                RGFJS = 0,
                RGSLXS = 0,
                RGDJZJS = 0,
                RGDJZJF = 0,
                JXFJS = 0,
                JXSLXS = 0,
                JXDJZJS = 0,
                JXDJZJF = 0,
                ZCFJS = 0,
                ZCSLXS = 0,
                ZCDJZJS = 0,
                ZCDJZJF = 0,
                SBFJS = 0,
                SBSLXS = 0,
                SBDJZJS = 0,
                SBDJZJF = 0,
            };
            foreach (var raldaZaDeXmItem in deItems)
            {
                addKhsOpr.RCGL += raldaZaDeXmItem.RgCost;
                addKhsOpr.QYGL += raldaZaDeXmItem.QYGL;
                addKhsOpr.QT += raldaZaDeXmItem.QT;
                addKhsOpr.JXEDDJXS += raldaZaDeXmItem.JXF;
                addKhsOpr.RGFJS += raldaZaDeXmItem.RGF_F;
                addKhsOpr.RGSLXS += raldaZaDeXmItem.RGF_F_S;
                addKhsOpr.RGDJZJS += raldaZaDeXmItem.RGF_F_DJ;
                addKhsOpr.RGDJZJF += raldaZaDeXmItem.RGF_F_DJ_F;
                addKhsOpr.JXFJS += raldaZaDeXmItem.JXF_F;
                addKhsOpr.JXSLXS += raldaZaDeXmItem.JXF_F_S;
                addKhsOpr.JXDJZJS += raldaZaDeXmItem.JXDJZJS;
                addKhsOpr.JXDJZJF += raldaZaDeXmItem.JXDJZJF;
                addKhsOpr.ZCFJS += raldaZaDeXmItem.ZC_F;
                addKhsOpr.ZCSLXS += raldaZaDeXmItem.ZC_F_S;
                addKhsOpr.ZCDJZJS += raldaZaDeXmItem.ZC_F_DJ;
                addKhsOpr.ZCDJZJF += raldaZaDeXmItem.ZC_F_DJ_F;
                addKhsOpr.SBFJS += raldaZaDeXmItem.SB_F;
                addKhsOpr.SBSLXS += raldaZaDeXmItem.SB_F_S;
                addKhsOpr.SBDJZJS += raldaZaDeXmItem.SB_F_DJ;
                addKhsOpr.SBDJZJF += raldaZaDeXmItem.SB_F_DJ_F;
                addKhsOpr.JLGZJEXS += raldaZaDeXmItem.JLGZJEXS;
                addKhsOpr.FCS += raldaZaDeXmItem.FCS;
                addKhsOpr.SK += raldaZaDeXmItem.SK;

            }
            return addKhsOpr;
        }


        /// <summary>
        /// Accepts an empty string or any decimal of zero or more, and cancels the edit otherwise.
        /// For example, "2.5" and "" are kept, while "-1" and "abc" are rejected, so the box never
        /// shows a negative or non-numeric value.
        /// </summary>
        private void TextEditValueChanging(object sender, ChangingEventArgs e)
        {
            //只能是0和正数
            decimal value = 0;
            if (decimal.TryParse(e.NewValue.CxToString(), out value))
            {
                if (value < 0)
                {
                    e.Cancel = true;
                }
            }
            else if (e.NewValue.CxToString() != "")
            { e.Cancel = true; }
        }

        /// <summary>
        /// The sender is cast to TextBox, so this handler must only be attached to TextBox
        /// controls. Blank or whitespace-only text becomes "1", which keeps the later
        /// Convert.ToSingle calls from receiving an empty string.
        /// </summary>
        private void TextEditFocuseLeave(object sender, EventArgs e)
        {
            //如果是空白就设置为1
            TextBox edit = (TextBox)sender;
            if (edit.Text.Trim() == "")
            {
                edit.Text = "1";
            }
        }

        private void btnSelectAllItems_Click(object sender, EventArgs e)
        {
            SelectAll(lstRations, true);
        }

        /// <summary>
        /// Sets every row's check state to b. The select-all and unselect-all buttons and MHSS all
        /// rely on this.
        /// </summary>
        void SelectAll(ListView listView, bool b)
        {
            foreach (ListViewItem rationItem in listView.Items)
            {
                rationItem.Checked = b;
            }
        }


        /// <summary>
        /// Flips each row's check state on its own, so the checked and unchecked sets swap.
        /// </summary>
        void ReverseSelect(ListView listView)
        {
            foreach (ListViewItem rationItem in listView.Items)
            {
                rationItem.Checked = !rationItem.Checked;
            }
        }

        private void btnReverseSelect_Click(object sender, EventArgs e)
        {
            ReverseSelect(lstRations);
        }

        private void btnUnselectAllItems_Click(object sender, EventArgs e)
        {
            SelectAll(lstRations, false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 获取批量换算系数操作
        /// </summary>
        /// <returns></returns>
        public KhsOpr GetKhsOpr(List<XmItem> deItems)
        {
            // Accumulators for the weighted sums. The first four are the category weights that
            // divide the other sums further down.
            double interestRatesSalty = 0;
            double interestRatesMachinery = 0;
            double interestRatesMateriel = 0;
            double interestRatesDevice = 0;
            double rgSlxs = 0;
            double fcSlxs = 0;
            double sbSlxs = 0;
            double zcSlxs = 0;
            double jxrgSlxs = 0;
            double jxRcgl = 0;
            double jxJxgl = 0;
            double jxDragl = 0;
            double jxZcgl = 0;
            double jxSbgl = 0;
            double jxQyss = 0;
            double jxQyk = 0;
            double jxQt = 0;
            double jxFcs = 0;
            double jxCkss = 0;
            double jxZxs = 0;
            double jxRcgls = 0;
            double jxJxgls = 0;
            double jxDraGls = 0;
            double jxZcgls = 0;
            double jxSbgls = 0;
            double jxQysss = 0;
            double jxQyks = 0;
            double jxQts = 0;
            double jxJxss = 0;
            double jxCks = 0;
            double jxZxss = 0;
            double kyjxrgSlxs = 0;
            double kyjxRcgl = 0;
            double kyjxDragl = 0;
            double kyjxQyss = 0;
            double kyjxQys = 0;
            double kyjxQts = 0;
            double kyjxRcgls = 0;
            double kyjxDraGls = 0;
            double kyjxQysss = 0;
            double kyjxQyks = 0;
            double kyjxRgQyss = 0;
            double kyjxQyqts = 0;
            foreach (var item in deItems)
            {
                // Items with ZHJE of zero are skipped, so they add nothing to the weights or to
                // any ZhjeTran sum.
                if (item.ZHJE == 0) continue;
                // Each category weight is ZHJE times that category's factor. For example, items
                // (ZHJE 2, RGF_F_DJ_F 3) and (ZHJE 1, RGF_F_DJ_F 4) give interestRatesSalty 2*3 +
                // 1*4 = 10.
                interestRatesSalty += item.ZHJE * item.RGF_F_DJ_F;
                interestRatesMachinery += item.ZHJE * item.JXDJZJF;
                interestRatesMateriel += item.ZHJE * item.ZC_F_DJ_F;
                interestRatesDevice += item.ZHJE * item.SB_F_DJ_F;
                rgSlxs += item.ZHJE * item.RGF_F_S;
                fcSlxs += item.ZHJE * item.CLF_F_S;
                sbSlxs += item.ZHJE * item.SB_F_S;
                zcSlxs += item.ZHJE * item.ZC_F_S;

                #region 人材机
                // The jx* sums scale each cost field by JXF_F, and the jx*s sums further down
                // scale the same fields by RGF_F. Each product goes through the item's ZhjeTran
                // before it is added.
                jxRcgl += item.ZhjeTran(item.JXF_F * item.RgCost);
                jxJxgl += item.ZhjeTran(item.JXF_F * item.JXF);
                jxDragl += item.ZhjeTran(item.JXF_F * item.DRAF);
                jxZcgl += item.ZhjeTran(item.JXF_F * item.ZC_F);
                jxSbgl += item.ZhjeTran(item.JXF_F * item.SB_F);
                jxQyss += item.ZhjeTran(item.JXF_F * item.QYGL); ;
                jxQyk += item.ZhjeTran(item.JXF_F * item.SK);
                jxQt += item.ZhjeTran(item.JXF_F * item.QT);
                jxFcs += item.ZhjeTran(item.JXF_F * item.FCS);
                jxCkss += item.ZhjeTran(item.JXF_F * item.TXGCCJYYZJ);
                jxZxs += item.ZhjeTran(item.JXF_F * item.ZXFBZJ);
                jxRcgls += item.ZhjeTran(item.RGF_F * item.RgCost);
                jxJxgls += item.ZhjeTran(item.RGF_F * item.JXF);
                jxDraGls += item.ZhjeTran(item.RGF_F * item.DRAF);
                jxZcgls += item.ZhjeTran(item.RGF_F * item.ZC_F);
                jxSbgls += item.ZhjeTran(item.RGF_F * item.SB_F);
                jxQysss += item.ZhjeTran(item.RGF_F * item.QYGL);
                jxQyks += item.ZhjeTran(item.RGF_F * item.SK);
                jxQts += item.ZhjeTran(item.RGF_F * item.QT);
                jxJxss += item.ZhjeTran(item.RGF_F * item.JXF);
                jxCks += item.ZhjeTran(item.RGF_F * item.TXGCCJYYZJ);
                jxZxss += item.ZhjeTran(item.RGF_F * item.ZXFBZJ);
                jxrgSlxs += item.ZHJE * item.RGDJZJF * item.RgCost;
                #endregion

                #region 可抽出
                // These sums add CCIJE to the same products, and each is passed through ZhjeTran
                // in the same way.
                kyjxrgSlxs += item.ZhjeTran(item.CCIJE * item.RGF_F * item.RGDJZJF);
                kyjxRcgl += item.ZhjeTran(item.CCIJE * item.JXF_F * item.RgCost);
                kyjxDragl += item.ZhjeTran(item.CCIJE * item.JXF_F * item.DRAF);
                kyjxQyss += item.ZhjeTran(item.CCIJE * item.JXF_F * item.QYGL);
                kyjxQys += item.ZhjeTran(item.CCIJE * item.JXF_F * item.SK);
                kyjxQts += item.ZhjeTran(item.CCIJE * item.JXF_F * item.QT);
                kyjxRcgls += item.ZhjeTran(item.CCIJE * item.RGF_F * item.RgCost);
                kyjxDraGls += item.ZhjeTran(item.CCIJE * item.RGF_F * item.DRAF);
                kyjxQysss += item.ZhjeTran(item.CCIJE * item.RGF_F * item.QYGL);
                kyjxQyks += item.ZhjeTran(item.CCIJE * item.RGF_F * item.SK);
                kyjxRgQyss += item.ZhjeTran(item.CCIJE * item.RGF_F * item.QYGL);
                kyjxQyqts += item.ZhjeTran(item.CCIJE * item.RGF_F * item.QT);
                #endregion
            }
            var khsOpr = new KhsOpr();
            // Continuing the example, rgSlxs = 2*0.5 + 1*1 = 2 with interestRatesSalty 10 gives
            // RGSLXS = Round(2/10, 4) = 0.2. When the weight is not positive, both fields keep
            // their KhsOpr default.
            if (interestRatesSalty > 0)
            {
                khsOpr.RGDJZJS = (float)NumUti.Round(interestRatesSalty, 2);
                if (rgSlxs > 0)
                {
                    khsOpr.RGSLXS = (float)NumUti.Round(rgSlxs / interestRatesSalty, 4);
                }
            }
            // Inside this block every derived field is a sum divided by interestRatesMachinery.
            // The block only runs when that weight is positive, so the division never has a zero
            // divisor.
            if (interestRatesMachinery > 0)
            {
                khsOpr.JXDJZJS = (float)NumUti.Round(interestRatesMachinery, 2);
                if (jxrgSlxs > 0)
                {
                    khsOpr.JXSLXS = (float)NumUti.Round(jxrgSlxs / interestRatesMachinery, 4);
                }
                if (jxRcgl > 0 || jxJxgl > 0 || jxDragl > 0 || jxZcgl > 0 || jxSbgl > 0 || jxQyss > 0 || jxQyk > 0 || jxQt > 0 || jxFcs > 0 || jxCkss > 0 || jxZxs > 0)
                {
                    khsOpr.JXEDDJXS = 0;
                    khsOpr.JLGZJEXS = jxSbgl + jxDragl + jxCkss + jxQyk + jxQyss + jxZxs + jxQt + jxZcgl + jxFcs + jxJxgl + jxRcgl;
                    if (khsOpr.JLGZJEXS != 0)
                    {
                        khsOpr.JLGZJEXS = khsOpr.JLGZJEXS / interestRatesMachinery;
                    }
                }

                // The labour fields set at the top of the method are cleared here whenever
                // machinery weight exists, so only the machinery-based values computed below
                // remain.
                khsOpr.RGFJS = 0;
                khsOpr.RGSLXS = 0;
                khsOpr.RGDJZJS = 0;
                khsOpr.RGDJZJF = 0;
                if (jxrgSlxs != 0 || jxRcgls != 0 || jxJxgls != 0 || jxDraGls != 0 || jxSbgls != 0 || jxQysss != 0 || jxQyks != 0 || jxQts != 0 || jxCks != 0 || jxZxss != 0)
                {
                    khsOpr.RGFJS = kyjxrgSlxs + kyjxDraGls + jxJxgls + jxSbgls + jxQysss + jxQyks + jxZxss + jxQts + jxCks + jxZcgls + jxRcgls;
                    if (khsOpr.RGFJS != 0)
                    {
                        khsOpr.RGFJS = khsOpr.RGFJS / interestRatesMachinery;
                    }

                    khsOpr.RGSLXS = jxrgSlxs;
                    if (khsOpr.RGSLXS != 0)
                    {
                        khsOpr.RGSLXS = khsOpr.RGSLXS / interestRatesMachinery;
                    }
                    khsOpr.RGDJZJS = kyjxrgSlxs + kyjxDraGls + kyjxQysss + kyjxQyks + kyjxRgQyss + kyjxQyqts + kyjxRcgls;
                    if (khsOpr.RGDJZJS != 0)
                    {
                        khsOpr.RGDJZJS = khsOpr.RGDJZJS / interestRatesMachinery;
                    }


                    khsOpr.RGDJZJF = kyjxRcgl + kyjxDragl + kyjxQyss + kyjxQys + kyjxQts;
                    if (khsOpr.RGDJZJF != 0)
                    {
                        khsOpr.RGDJZJF = khsOpr.RGDJZJF / interestRatesMachinery;
                    }
                }
                // JXFJS and JXDJZJF are computed from the same nine sums, so they come out equal.
                // JXSLXS here replaces any ratio set at the start of this block.
                khsOpr.JXFJS = jxRcgl + jxDragl + jxQyss + jxQyk + jxQt + jxZcgl + jxJxgl + jxCkss + jxZxs;
                if (khsOpr.JXFJS != 0)
                {
                    khsOpr.JXFJS = khsOpr.JXFJS / interestRatesMachinery;
                }
                khsOpr.JXSLXS = jxrgSlxs + jxRcgls + jxDraGls + jxQysss + jxQyks + jxQts + jxJxgls + jxCks + jxZxss;
                if (khsOpr.JXSLXS != 0)
                {
                    khsOpr.JXSLXS = khsOpr.JXSLXS / interestRatesMachinery;
                }

                khsOpr.JXDJZJS = jxRcgls + jxDraGls + jxQysss + jxQyks + jxQts + jxZcgls + jxJxgls + jxCks + jxZxss;
                if (khsOpr.JXDJZJS != 0)
                {
                    khsOpr.JXDJZJS = khsOpr.JXDJZJS / interestRatesMachinery;
                }


                khsOpr.JXDJZJF = jxRcgl + jxDragl + jxQyss + jxQyk + jxQt + jxZcgl + jxJxgl + jxCkss + jxZxs;
                if (khsOpr.JXDJZJF != 0)
                {
                    khsOpr.JXDJZJF = khsOpr.JXDJZJF / interestRatesMachinery;
                }
            }
            if (interestRatesMateriel > 0)
            {
                khsOpr.ZCDJZJS = (float)NumUti.Round(interestRatesMateriel, 2);

                if (zcSlxs > 0)
                {
                    khsOpr.ZCSLXS = (float)NumUti.Round(zcSlxs / interestRatesMateriel, 4);
                }
            }
            if (interestRatesDevice > 0)
            {
                khsOpr.SBDJZJS = (float)NumUti.Round(interestRatesDevice, 2);
                if (sbSlxs > 0)
                {
                    khsOpr.SBSLXS = (float)NumUti.Round(sbSlxs / interestRatesDevice, 4);
                }
            }
            // The rounded category totals go to Rg, Jx, Cl and Sb. This happens before the DJZJS
            // fields are cleared, so the totals survive in the result.
            if (interestRatesSalty > 0)
            {
                khsOpr.Rg = (float)NumUti.Round(interestRatesSalty, 2);
            }
            if (interestRatesMachinery > 0)
            {
                khsOpr.Jx = (float)NumUti.Round(interestRatesMachinery, 2);
            }
            if (interestRatesMateriel > 0)
            {
                khsOpr.Cl = (float)NumUti.Round(interestRatesMateriel, 2);
            }
            if (interestRatesDevice > 0)
            {
                khsOpr.Sb = (float)NumUti.Round(interestRatesDevice, 2);
            }
            // All four DJZJS fields are cleared whatever was computed above. When chkHSBCP is
            // unchecked, the result returned next holds only the totals, the ratios and the
            // machinery-derived fields.
            khsOpr.RGDJZJS = 0;
            khsOpr.JXDJZJS = 0;
            khsOpr.ZCDJZJS = 0;
            khsOpr.SBDJZJS = 0;
            if (chkHSBCP.Checked != true)
            {
                return khsOpr;
            }
            // From here on the typed coefficients drive the result. Any negative box value makes
            // the whole method return null, and callers must treat null as rejected input.
            khsOpr.JXSLXS = 0;
            khsOpr.ZCSLXS = 0;

            var num6 = Convert.ToSingle(edtJXRGSLXS.Text);
            if (num6 < 0)
            {
                return null;
            }
            // A machinery factor of exactly 1 leaves JXSLXS at 0 here. Any other value of zero or
            // more is stored as typed.
            if (num6 != 1)
            {
                khsOpr.JXSLXS = Convert.ToSingle(edtJXRGSLXS.Text);
            }

            var num = Convert.ToSingle(edtRGSLXS.Text);
            if (num < 0)
            {
                return null;
            }
            double rgSlXs = Convert.ToSingle(edtRGSLXS.Text);
            //清单关联定额。套选的情况下才支持
            if (CZCTSelectedQdItems != null && rgSlXs == 1)
            {
                var qdRgFZqd01 = rgSlXs.CxToDouble();
                var qdJxFZqd02 = Convert.ToSingle(edtJXRGSLXS.Text).CxToDouble();
                var qdCllFZqd03 = Convert.ToSingle(edtZCSLXS.Text).CxToDouble();
                var qdSblFZqd04 = Convert.ToSingle(edtSBSLXS.Text).CxToDouble();
                if (qdRgFZqd01 != 1 || qdJxFZqd02 != 1 || qdCllFZqd03 != 1 || qdSblFZqd04 != 1)
                {
                    rgSlXs = qdRgFZqd01;//人工清单与表的关联
                    khsOpr.JXSLXS = qdJxFZqd02;//机械清单与表的关联
                    khsOpr.ZCSLXS = qdCllFZqd03;//材料机清单与表的关联
                    khsOpr.SBSLXS = qdSblFZqd04;//设备清单与表的关联
                }
            }

            // The labour quantity factor is rounded to three decimals. For example, a typed
            // 1.23456 gives 1.235.
            khsOpr.RGSLXS = (float)NumUti.Round(rgSlXs, 3);

            khsOpr.QTXPCLFLXS = Convert.ToSingle(edtFCSLXS.Text);
            if (khsOpr.QTXPCLFLXS < 0)
            {
                return null;
            }

            // These values are read from the boxes again and replace what the list-linked branch
            // assigned to ZCSLXS and SBSLXS.
            khsOpr.ZCSLXS = Convert.ToSingle(edtZCSLXS.Text);
            if (khsOpr.ZCSLXS < 0)
            {
                return null;
            }

            khsOpr.SBSLXS = Convert.ToSingle(edtSBSLXS.Text);
            if (khsOpr.SBSLXS < 0)
            {
                return null;
            }

            // edtDEJJ is read here, but Init does not load it and btnOK_Click does not save it, so
            // it keeps whatever the designer or the user typed.
            khsOpr.Jxrcbddj = Convert.ToSingle(edtDEJJ.Text);
            if (khsOpr.Jxrcbddj < 0)
            {
                return null;
            }

            khsOpr.JXRGSLXS = Convert.ToSingle(edtJXRGSLXS.Text);
            if (khsOpr.JXRGSLXS < 0)
            {
                return null;
            }

            // For each unit-price box, a value of exactly 1 leaves its field at 0 and any other
            // value of zero or more is stored. For example, edtRGDJXS "1.1" gives RGDJZJS 1.1,
            // while "1" leaves it at 0.
            khsOpr.RGDJZJS = 0f;
            khsOpr.JXDJZJS = 0f;
            khsOpr.ZCDJZJS = 0f;
            khsOpr.SBDJZJS = 0f;
            var num7 = Convert.ToSingle(edtRGDJXS.Text);
            if (num7 < 0f)
            {
                return null;
            }
            if (num7 != 1)
            {
                khsOpr.RGDJZJS = num7;
            }


            num7 = Convert.ToSingle(edtJXDJXS.Text);
            if (num7 < 0f)
            {
                return null;
            }
            if (num7 != 1)
            {
                khsOpr.JXDJZJS = num7;
            }

            num7 = Convert.ToSingle(edtFCDJXS.Text);
            if (num7 < 0f)
            {
                return null;
            }
            if (num7 != 1)
            {
                khsOpr.QTXPCLDJZJS = num7;
            }

            num7 = Convert.ToSingle(edtZCDJXS.Text);
            if (num7 < 0f)
            {
                return null;
            }
            if (num7 != 1)
            {
                khsOpr.ZCDJZJS = num7;
            }

            num7 = Convert.ToSingle(edtSBDJXS.Text);
            if (num7 < 0f)
            {
                return null;
            }
            if (num7 != 1)
            {
                khsOpr.SBDJZJS = num7;
            }

            // The DJZJF fields are cleared last, so none of the values from the summing stage
            // reach the caller in this branch.
            khsOpr.RGDJZJF = 0;
            khsOpr.JXDJZJF = 0;
            khsOpr.ZCDJZJF = 0;
            khsOpr.SBDJZJF = 0;
            return khsOpr;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            #region 定额清单另计金额换算系数改变记录，以备后来区分调整类型。
            // The four text boxes are compared as strings, so "1.0" counts as a change. The flags
            // are set before the early return below, so they stay set even when the dialog does
            // not close.
            if (WorkSpace.CurFbFxBase != null && rbtnGc.Checked == true)
            {
                if (UField.IsSxbz(WorkSpace.CurFbFxBase.CxResultInfo) == false && (edtRGSLXS.Text != "1" || edtFCSLXS.Text != "1" || edtZCSLXS.Text != "1" || edtSBSLXS.Text != "1"))
                {
                    foreach (var item in _CZCTSelectedDeItems)
                    {
                        item.JLGCLBS_CURSY_HAS = true;
                    }
                }
            }
            #endregion
            #region 造价调整主程序
            //清单项目选择
            if (rbnQDDJ.Checked == true && (IsQdHs == false || (ZzjsFormBase.ZZZJTZZCX.QdIsSelectQdMinus(lstRations) == true || ZzjsFormBase.ZZZJTZZCX.QdIsTxFindSoureMinus(lstRations))))
            {
                return;
            }
            // This static flag is shared through ZzjsFormBase. It is true only when chkHSBCP is
            // checked and the tax-method and standard-code condition from Init does not hold.
            ZzjsFormBase.ZZZJTZZCX.QdfbfxIsAcceptQD = (chkHSBCP.Checked && !(WorkSpace.CurFbFxBase.CxResultInfo.DqZzfs == "一般计税法" && ConstObj.QdbzDm2013.CxIndexOf(WorkSpace.CurFbFxBase.CxResultInfo.FbBzDm) >= 0));
            #endregion
            // Every key written here is read back by Init on the next open, with "1" passed to
            // CxToString for the text boxes. edtDEJJ is not written.
            WindowUti.WriteConfig("edtRGDJXS", edtRGDJXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtJXDJXS", edtJXDJXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtFCDJXS", edtFCDJXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtZCDJXS", edtZCDJXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtSBDJXS", edtSBDJXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtRGSLXS", edtRGSLXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtJXRGSLXS", edtJXRGSLXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtFCSLXS", edtFCSLXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtZCSLXS", edtZCSLXS.Text.CxToString("1"));
            WindowUti.WriteConfig("edtSBSLXS", edtSBSLXS.Text.CxToString("1"));
            WindowUti.WriteConfig("chkHSBCP", chkHSBCP.Checked ? "1" : "0");

            WindowUti.WriteConfig("chkUncludeZC", chkUncludeZC.Checked ? "1" : "0");
            WindowUti.WriteConfig("ceUncludeSb", ceUncludeSb.Checked ? "1" : "0");
            WindowUti.WriteConfig("IsQdHs", IsQdHs ? "1" : "0");
            WindowUti.WriteConfig("rbnQDDJ", rbnQDDJ.Checked ? "1" : "0");
            WindowUti.WriteConfig("rbnDEJJ", rbnDEJJ.Checked ? "1" : "0");
            // The OK result is set before Close, so a caller that opens this with ShowDialog can
            // tell confirmation apart from btnCancel, which only closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void edtDEJJ_Click(object sender, EventArgs e)
        {
            // Clearing a non-empty filter raises TextChanged, which runs MHSS with an empty string
            // and so checks every row.
            txtFilter.Clear();
        }

        private void rbtnCur_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Each edit re-runs the match on the trimmed text. The second argument passed to MHSS
            // is always empty.
            MHSS(txtFilter.Text.Trim(), "");
        }

        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 3 copies the filter text to the clipboard, key code 22 replaces the filter
            // text with the clipboard text (which runs the match again), and other keys pass
            // through. e.Handled is never set, so the text box still processes each key.
            int keyChar = e.KeyChar;
            int num = keyChar;
            if (num != 3)
            {
                if (num != 22)
                {
                    return;
                }
            }
            else
            {
                Clipboard.SetDataObject(txtFilter.Text, true);
                return;
            }
            txtFilter.Text = Clipboard.GetText();
        }



        private void rbnQDDJ_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbnDEJJ_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 列出定额: a ticked row (编号, 名称) per ration, the ration its Tag.
        /// </summary>
        public void BindRations(IEnumerable<XmItem> rations)
        {
            // Clearing first means each call replaces the list rather than adding to it. All rows
            // start checked, so RationList returns every bound ration in input order until the
            // user or the filter unchecks some.
            lstRations.Items.Clear();
            foreach (XmItem ration in rations)
            {
                lstRations.Items.Add(new ListViewItem(new[] { "", ration.BH, ration.MC }) { Checked = true, Tag = ration });
            }
        }
    }
}
