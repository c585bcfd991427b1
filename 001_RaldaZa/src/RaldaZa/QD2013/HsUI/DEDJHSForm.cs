/*
 * Converts the unit price of one ration entry in a dialog. Two rows of boxes show the current
 * XmItem's code, coefficient and operator, and the entry is looked up under "com.cx.dedj" through
 * a RationNavigationManager. On OK a new XmItem is built from row 2 plus both coefficients and
 * passed to the document. CurXmItem and DocumentWorkspace must be set before Init, because
 * RefreshData reads the first and a successful lookup writes into the second's document. The radio
 * buttons mirror the coefficient state: each coefficient edit reruns BandRdoButtonCheckAction, and
 * RdoCheckChange keeps one radio checked. DeDj writes the same values into CrHsItem instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using RaldaZa.QD2013.QDBusiness;
using DevExpress.XtraEditors;

using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.DataProcess;
using CalmeVik;

namespace RaldaZa.QD2013.HsUI
{
    public class DedjhsForm : BaseHsForm
    {
        /// <summary>
        /// The item being converted. RefreshData reads its BH, Deds and dedj_mark, and GetDeClType
        /// may give it a new Guid.
        /// </summary>
        private XmItem m_xm = new XmItem();
        private IDocumentWorkspace _documentWorkspace = null;

        public string HsLog;
        private BasicHsBandHelper _basicHsBandHelper = null;
        /// <summary>
        /// Starts as an empty XmItem and is replaced by a new item on each successful
        /// LoadDexInfoByBh. It is set to null when "单价不调整" is chosen, so any reader of Dex must
        /// allow null.
        /// </summary>
        private XmItem m_dex    = new XmItem();
        /// <summary>
        /// Both managers are created lazily by their properties. ListHlItems asks the first for HL
        /// items keyed by the second's RationRelationGuid.
        /// </summary>
        private RationNavigationManager _rationNavigationManager = null;
        private RationNavigationManager _CustomrationNavigationManager = null;
        private XmItem _preXm;
        /// <summary>
        /// Guards RdoCheckChange against itself: clearing the other radios there raises
        /// CheckedChanged again for each of them.
        /// </summary>
        private bool _rdoChanging = false;
        private Panel ultraPanel1;
        private Panel ultraPanel4;
        private Panel ultraPanel3;
        private GradientButton btnCancel;
        private GradientButton btnOk;
        private Panel ultraPanel2;
        private GroupBox ultraGroupBox2;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox edtDEDJ_2;
        private TextBox edtDEDW_2;
        private TextBox edtDEMC_2;
        private TextBox edtXS_2;
        private ComboBox cboOp_2;
        private TextBox edtDEBH_2;
        private TextBox edtDEDJ_1;
        private TextBox edtDEDW_1;
        private TextBox edtDEMC_1;
        private TextBox edtXS_1;
        private ComboBox cboOp_1;
        private TextBox edtDEBH_1;

        private System.ComponentModel.IContainer components = null;
        public RaldaZa.QD2013.Model.XmItem CurXmItem
        {
            get { return m_xm; }
            set { m_xm = value; }
        }
        public IDocumentWorkspace DocumentWorkspace
        {
            get { return _documentWorkspace; }
            set { _documentWorkspace = value; }
        }
        protected override Document GetDocumentForDekw()
        {
            return _documentWorkspace.Document;
        }

        public BasicHsBandHelper BasicHsBandHelper
        {
            get { return _basicHsBandHelper; }
        }
        /// <summary>
        /// Needs a selected item. Init selects index 0 of cboOp_1 before anything reads it.
        /// </summary>
        private string XsOpr1
        {
            get { return cboOp_1.SelectedItem.ToString(); }
        }
        private string XsOpr2
        {
            get { return cboOp_2.SelectedItem.ToString(); }
        }
        /// <summary>
        /// Text that won't parse, such as "" or "1.2.3", gives 1 and writes "1" back into the box.
        /// That write raises TextChanged and so BandRdoButtonCheckAction, which reads Xs1 again;
        /// this time the text parses, so the loop stops after one pass. Parsing uses the current
        /// culture.
        /// </summary>
        private double Xs1
        {
            get
            {
                double xs1 = 0;
                if (!double.TryParse(edtXS_1.Text, out xs1))
                {
                    xs1 = 1;
                    edtXS_1.Text = xs1.ToString();
                }
                return xs1;
            }
            set
            {
                edtXS_1.Text = value.ToString();
            }
        }
        /// <summary>
        /// Same fallback as Xs1, applied to the second coefficient box.
        /// </summary>
        private double Xs2
        {
            get
            {
                double xs2 = 0;
                if (!double.TryParse(edtXS_2.Text, out xs2))
                {
                    xs2 = 1;
                    edtXS_2.Text = xs2.ToString();
                }
                return xs2;
            }
            set
            {
                edtXS_2.Text = value.ToString();
            }
        }

        private XmItem Dex
        {
            get { return m_dex; }
            set { m_dex = value; }
        }
        /// <summary>
        /// Always '*', whatever the two operator boxes show. ApplyAllValue writes it as dedj_mark
        /// and into HsLog.
        /// </summary>
        private char Opr
        {
            get
            {
                return '*';
            }
        }
        /// <summary>
        /// Prefix of HsLog and of the CrHsItem's DeHsLog.
        /// </summary>
        private string Lb
        {
            get
            {
                return "单价换算";
            }
        }

        /// <summary>
        /// Used as the tab-id suffix ("_@Single") and as the RationName of the item built on OK.
        /// </summary>
        public string RationName
        {
            get { return "Single"; }
        }

        public RationNavigationManager RationNavigationManager
        {
            get
            {
                if (_rationNavigationManager == null)
                {
                    _rationNavigationManager = new RationNavigationManager();
                }
                return _rationNavigationManager;
            }
        }
        public RationNavigationManager CustomRationNavigationManager
        {
            get
            {
                if (_CustomrationNavigationManager == null)
                {
                    _CustomrationNavigationManager = new RationNavigationManager();
                }
                return _CustomrationNavigationManager;
            }
        }
        /// <summary>
        /// Each read queries the manager again and refreshes the tree through ClientApi. The tab id
        /// comes from DocumentId, so an id of 7 gives "7_@Single", whereas LoadDexInfoByBh uses
        /// LargeDocumentId.
        /// </summary>
        private List<HLItem> ListHlItems
        {
            get
            {
                List<HLItem> hllist = RationNavigationManager.GetHlItems(CustomRationNavigationManager.RationRelationGuid, RationName);
                var page = new PageInfo { tabId = DocumentWorkspace.Document.DocumentId + "_@" + RationName, treeList = null };
                ClientApi.RefreshTreeList(hllist, page);

                return hllist;
            }

        }
        /// <summary>
        /// Only builds the controls. Init loads the data.
        /// </summary>
        public DedjhsForm()
        {
            InitializeComponent();
        }

        public void Init()
        {
            // Index 0 is "*". cboOp_2 gets no selection here.
            cboOp_1.SelectedIndex = 0;

            RefreshData();
            ultraGroupBox2_SizeChanged(this, new EventArgs());
        }
        /// <summary>
        /// Fills row 1 and then row 2 from CurXmItem. Each LoadDexInfoByBh call that succeeds
        /// overwrites the code, name, unit and price boxes of both rows, so the looked-up code
        /// replaces CurXmItem.BH in both code boxes. Setting the coefficient texts raises
        /// XsTextChanged. The explicit call at the end refreshes the radios once the operators are
        /// set too.
        /// </summary>
        private void RefreshData()
        {
            edtDEBH_1.Text = CurXmItem.BH;
            LoadDexInfoByBh(CurXmItem.BH);
            edtXS_1.Text = CurXmItem.Deds.ToString();
            edtXS_1.Refresh();
            cboOp_1.Text = CurXmItem.dedj_mark;
            cboOp_1.Refresh();

            edtDEBH_2.Text = CurXmItem.BH;
            LoadDexInfoByBh(CurXmItem.BH);
            edtDEBH_2.Refresh();
            edtXS_2.Text = CurXmItem.Deds.ToString();
            edtXS_2.Refresh();
            cboOp_2.Text = CurXmItem.dedj_mark;
            cboOp_2.Refresh();

            BandRdoButtonCheckAction();
        }
        /// <summary>
        /// 根据编号加载调整信息
        /// </summary>
        private bool LoadDexInfoByBh(string bh)
        {
            // A blank or whitespace-only code returns false before any lookup.
            if (bh.Trim() == "")
            {
                return false;
            }

            // A fresh manager for each call, not the cached RationNavigationManager property.
            RationNavigationManager rnmDe = new RationNavigationManager();
            LoadDataFromServerResult res = rnmDe.TryLoadWenJianToList("com.cx.dedj", bh);
            if (res !=null && res.DataContent != null)
            {
                List<HLItem> list = res.DataContent;
               
                // Only the first HLItem is used. Its HLId becomes the new Dex's
                // RationRelationGuid, and its "dedetail" XmItem supplies the four Deds/Opr pairs
                // and the texts of both rows.
                if (list != null && list.Count > 0)
                {
                    XmItem item = new XmItem();
                    item.RationRelationGuid = list[0].HLId;
                    item.RationName = RationName;
                    // Dex is assigned before the copies below; item is the same object, so the
                    // Deds and Opr values land in Dex.
                    Dex = item;
                    XmItem dex = list[0].GetXmByMetadataKey("dedetail");
                    item.Deds_1 = dex.Deds_1;
                    item.Deds_2 = dex.Deds_2;
                    item.Deds_3 = dex.Deds_3;
                    item.Deds_4 = dex.Deds_4;
                    item.Opr_1 = dex.Opr_1;
                    item.Opr_2 = dex.Opr_2;
                    item.Opr_3 = dex.Opr_3;
                    item.Opr_4 = dex.Opr_4;
                    edtDEMC_1.Text = dex.DeName;
                    edtDEMC_2.Text = dex.DeName;
                    edtDEDW_1.Text = dex.DeDw;
                    edtDEDW_2.Text = dex.DeDw;
                    edtDEDJ_1.Text = dex.DJ.ToString();
                    edtDEDJ_2.Text = dex.DJ.ToString();
                    edtDEBH_1.Text = dex.BH;
                    edtDEBH_2.Text = dex.BH;
                    // Registers the new guid with ClientApi, then adds the whole result list to
                    // the document under LargeDocumentId + "_@Single".
                    ClientApi.SetDeCustomRenationGuid(item.RationRelationGuid);
                    var page = new PageInfo { tabId = DocumentWorkspace.Document.LargeDocumentId + "_@" + RationName, treeList = null };
                    res.SetPageInfo(page);
                    DocumentWorkspace.Document.AddHlItems(res.DataContent, page);


                    return true;
                }
            }
            // Also returned when the result, its content or the list is null or empty.
            // edtDEBH_2_Leave reports this to the user, while RefreshData ignores the result.
            return false;
        }
        /// <summary>
        /// Picks a label from the first checked radio, in the order rdoRGJJX, rdoRG, rdoJX, rdoCL,
        /// rdoCZCW, rdoCheckAll. With rdoPlus or rdoAdd checked, dedesc stays "" and only the else
        /// branch's two additions are written.
        /// </summary>
        private void DeDj()
        {
            CrHsItem item = CrHsItem;
            string dedesc = "";
            if (rdoRGJJX.Checked)
                dedesc = "人工机械费";
            else if (rdoRG.Checked)
                dedesc = "人工费";
            else if (rdoJX.Checked)
                dedesc = "机械费";
            else if (rdoCL.Checked)
                dedesc = "材料费";
            else if (rdoCZCW.Checked)
                dedesc = "材差";
            else if (rdoCheckAll.Checked)
                dedesc = "总价";
              
            if (dedesc == "人工机械费" || dedesc == "人工费" || dedesc == "机械费"
                || dedesc == "材料费" || dedesc == "材差" || dedesc == "总价")
            {
                // Writes both coefficients, both additions, Dex (null after "单价不调整") and XgDeDj
                // through the item's PropertyMath.
                item.PropertyMath.SetPropValue(item, item.PropertyMath.XmrgfPropName, Xs1); //  人工费调整系数   
                item.PropertyMath.SetPropValue(item, item.PropertyMath.XmjxfPropName, Xs2); //  机械费调整系数
                item.PropertyMath.SetPropValue(item, item.PropertyMath.XmrgPlusPropName, plusvalue1);   //  人工费附加调整
                item.PropertyMath.SetPropValue(item, item.PropertyMath.XmjxPlusPropName, plusvalue2);    //  机械费附加调整
                item.PropertyMath.SetPropValue(item, item.PropertyMath.XmdexPropName, Dex);     //  定额调整
                item.PropertyMath.SetPropValue(item, item.PropertyMath.XmxgdedjPropName, XgDeDj);
            }
            else if (dedesc == "其他措施人工机械费")
            {
                item.PropertyMath.SetPropValue(item, item.PropertyMath.OtherFeesRGJXFCSPropName, Xs1); //  人工机械费调整系数      
            }
            else
            {

                item.PropertyMath.SetPropValue(item, item.PropertyMath.XmrgPlusPropName, plusvalue1);   //  人工费附加调整
                item.PropertyMath.SetPropValue(item, item.PropertyMath.XmjxPlusPropName, plusvalue2);    //  机械费附加调整

            }             

            // The CrHsItem overload is chosen here; it sets Xs and DeHsLog.
            ApplyAllValue(item);            

        }

        private void BandRdoButtonCheckAction()
        {
            {
                // Checked only while all values are neutral: Xs1 1, Xs2 1, both additions 0, Dex
                // null and XgDeDj null. Dex is null only after the "单价不调整" reset. Checking it here
                // raises RdoCheckChange, which resets the values to these same neutral ones.
                rdoCheckAll.Checked = (Xs1 == 1 && Xs2 == 1 && plusvalue1 == 0 && plusvalue2 == 0 && Dex == null && XgDeDj == null);
                // Each of these radios is enabled only while checked, so the user cannot switch to
                // another. rdoCL and rdoCZCW stay disabled.
                rdoRGJJX.Enabled = rdoRGJJX.Checked;
                // Captions round to 5 places; for example Xs1 0.123456 shows as 0.12346.
                rdoRGJJX.Text = "人工机械费调整系数(" +Math.Round(Xs1,5) + "," +Math.Round(Xs2,5) + ")";
                rdoRG.Enabled = rdoRG.Checked;
                rdoRG.Text = "人工费调整系数(" + Math.Round(Xs1,5) + ")";
                rdoJX.Enabled = rdoJX.Checked;
                rdoJX.Text = "机械费调整系数(" + Math.Round(Xs2,5) + ")";
                rdoCL.Enabled = false;
                rdoCZCW.Enabled = false;
                rdoPlus.Enabled = rdoPlus.Checked;
                rdoPlus.Text = "附加调整(" + plusvalue1 + "," + plusvalue2 + ")";
                rdoCheckAll.Enabled = rdoCheckAll.Checked;
                rdoAdd.Enabled = rdoAdd.Checked;
                rdoAdd.Text = "新增定额(1)";
            }
                  
        }
        private void RdoCheckChange(object sender, EventArgs e)
        {
             if (sender is RadioButton)
             {
                 RadioButton rdo = sender as RadioButton;
                 // Reacts only to a radio becoming checked. Clearing the others (and the sender
                 // itself) raises this handler again, which the flag turns away.
                 if (rdo.Checked && !_rdoChanging)
                 {
                     _rdoChanging = true;
                     rdoRGJJX.Checked = false;
                     rdoRG.Checked = false;
                     rdoJX.Checked = false;
                     rdoCL.Checked = false;
                     rdoCZCW.Checked = false;
                     rdoPlus.Checked = false;
                     rdoCheckAll.Checked = false;
                     rdoAdd.Checked = false;

                     rdoCheckAll.Checked = false;
                     rdo.Checked = true;
                     // "单价不调整" resets every value to neutral. Each coefficient write raises
                     // XsTextChanged while the flag is still set.
                     if (rdo.Equals(rdoCheckAll))
                     {
                         Xs1 = 1;
                         Xs2 = 1;
                         plusvalue1 = 0;
                         plusvalue2 = 0;
                         Dex = null;
                         XgDeDj = null;
                     }
                     _rdoChanging = false;
                 }
             }
                      
        }
        /// <summary>
        /// Builds a fresh XmItem from row 2; GetDedo also stores it as Deda. GetDeClType names it
        /// "Single" with CurXmItem's Guid, creating one if missing, so the guid is null only when
        /// CurXmItem is null. HsLog is cleared first and refilled by ApplyAllValue.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.HsLog = "";
            XmItem item = new XmItem();
            GetDedo(item);
            this.GetDeClType(out item.RationName, out item.RationRelationGuid);
            item.NotifyRationChanged();
           
            if (item.RationRelationGuid != null)
            {
                item.NotifyPropertyChanged(item.RationName);
                ApplyAllValue(item);

                // Recalculation is requested by guid after the coefficients are on the item.
                this.RationNavigationManager.CalRationRecordDbItem(item.RationRelationGuid);

                IDocument document = this.DocumentWorkspace.Document;
                if (document != null)
                {
                    document.ApplyXmItemsModified();
                }

                if (!isContentHsDe)
                {
                    // isContentHsDe stays false in this class, so this runs. item and Deda are the
                    // same object here.
                    DocumentWorkspace.Document.SetContentHsDeForAllValues(item, this.Deda);
                }
            }
            // btnOk also carries DialogResult.OK from the designer; Close ends the dialog either
            // way.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Wired to both coefficient boxes, so the radio captions and enabled states follow every
        /// keystroke.
        /// </summary>
        private void XsTextChanged(object sender, EventArgs e)
        {
            BandRdoButtonCheckAction();

        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets digits, backspace and '.' through and blocks everything else, including '-'.
            // Several dots can still be typed, and pasted text does not pass through KeyPress; the
            // Xs1/Xs2 getters turn text that won't parse into 1.
            if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "^[0-9\b]$")
                || System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "^[.]$"))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void edtDEBH_2_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbIsForJcSl_CheckedChanged(object sender, EventArgs e)
        {
            // Checked forces coefficient 2 to "1" and locks its box and operator.
            if (cbIsForJcSl.Checked)
            {
                edtXS_2.Text = "1";
                cboOp_2.Enabled = false;
                edtXS_2.Enabled = false;
            }
            else
            {
                // ResetText empties the box and raises TextChanged. Xs2 then fails to parse "" and
                // writes "1" back, so the box shows 1 again at once.
                edtXS_2.ResetText();
                cboOp_2.Enabled = true;
                edtXS_2.Enabled = true;
            }
        }

        private void edtDEBH_2_Leave(object sender, EventArgs e)
        {
            // On failure, including a blank code, the message is shown and the previous Dex and
            // boxes stay as they were.
            if (!LoadDexInfoByBh(edtDEBH_2.Text))
            {
                MessageBox.Show("定额不存在！");
                return;
            }
        }

        private void ultraGroupBox2_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cache for the ID_ORDER text drawn in blank cells.
        /// </summary>
        string customer_de_id_order;
        private void lstXHLList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            // The first blank ID_ORDER cell triggers one lookup through a new manager. If the
            // returned Id_Order is null the cache stays null, so the next blank cell looks it up
            // again.
            if (e.Column.FieldName == "ID_ORDER" && e.CellValue.ToString() == "")
            {
                if (customer_de_id_order == null)
                {
                    RationNavigationManager manager = new RationNavigationManager();
                    XmItem xmitem = manager.GetCustomerDeIdOrder();
                    customer_de_id_order = xmitem.Id_Order;
                    e.CellText = customer_de_id_order == null ? "" : customer_de_id_order;
                }
                else
                {
                    e.CellText = customer_de_id_order;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Most row 1 and row 2 controls share positions; for example, both code
        /// boxes sit at (69, 30). In row 1, only the coefficient and operator are editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraPanel1 = new System.Windows.Forms.Panel();
            this.ultraPanel4 = new System.Windows.Forms.Panel();
            this.ultraGroupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lstXHLList = new RaldaZa.UIControl.cxTreeList();
            this.ultraPanel3 = new System.Windows.Forms.Panel();
            this.btnCancel = new CalmeVik.GradientButton();
            this.btnOk = new CalmeVik.GradientButton();
            this.ultraPanel2 = new System.Windows.Forms.Panel();
            this.ultraGroupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edtDEDJ_2 = new System.Windows.Forms.TextBox();
            this.edtDEDW_2 = new System.Windows.Forms.TextBox();
            this.edtDEMC_2 = new System.Windows.Forms.TextBox();
            this.edtXS_2 = new System.Windows.Forms.TextBox();
            this.cboOp_2 = new System.Windows.Forms.ComboBox();
            this.edtDEBH_2 = new System.Windows.Forms.TextBox();
            this.edtDEDJ_1 = new System.Windows.Forms.TextBox();
            this.edtDEDW_1 = new System.Windows.Forms.TextBox();
            this.edtDEMC_1 = new System.Windows.Forms.TextBox();
            this.edtXS_1 = new System.Windows.Forms.TextBox();
            this.cboOp_1 = new System.Windows.Forms.ComboBox();
            this.edtDEBH_1 = new System.Windows.Forms.TextBox();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ultraPanel5 = new System.Windows.Forms.Panel();
            this.rdoAdd = new System.Windows.Forms.RadioButton();
            this.rdoRGJJX = new System.Windows.Forms.RadioButton();
            this.rdoCheckAll = new System.Windows.Forms.RadioButton();
            this.rdoPlus = new System.Windows.Forms.RadioButton();
            this.rdoJX = new System.Windows.Forms.RadioButton();
            this.rdoCZCW = new System.Windows.Forms.RadioButton();
            this.rdoRG = new System.Windows.Forms.RadioButton();
            this.rdoCL = new System.Windows.Forms.RadioButton();
            this.cbIsForJcSl = new System.Windows.Forms.CheckBox();
            this.ultraPanel1.SuspendLayout();
            this.ultraPanel4.SuspendLayout();
            this.ultraGroupBox1.SuspendLayout();
            this.ultraPanel3.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            this.ultraGroupBox2.SuspendLayout();
            this.ultraPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.BackColor = System.Drawing.Color.White;
            this.ultraPanel1.Controls.Add(this.ultraPanel4);
            this.ultraPanel1.Controls.Add(this.ultraPanel3);
            this.ultraPanel1.Controls.Add(this.ultraPanel2);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanel1.Location = new System.Drawing.Point(4, 4);
            this.ultraPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(519, 291);
            this.ultraPanel1.TabIndex = 5;
            // 
            // ultraPanel4
            // 
            this.ultraPanel4.Controls.Add(this.ultraGroupBox1);
            this.ultraPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanel4.Location = new System.Drawing.Point(0, 104);
            this.ultraPanel4.Name = "ultraPanel4";
            this.ultraPanel4.Size = new System.Drawing.Size(519, 92);
            this.ultraPanel4.TabIndex = 5;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.label5);
            this.ultraGroupBox1.Controls.Add(this.lstXHLList);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox1.Font = new System.Drawing.Font("宋体", 11F);
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Padding = new System.Windows.Forms.Padding(10);
            this.ultraGroupBox1.Size = new System.Drawing.Size(519, 92);
            this.ultraGroupBox1.TabIndex = 5;
            this.ultraGroupBox1.TabStop = false;
            this.ultraGroupBox1.Text = "配比列表";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(12, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(325, 16);
            this.label5.TabIndex = 7;
            this.label5.Text = "（注：定额子目系数将参与再分析的规则:0重复分析，1忽略系数）";
            this.label5.Visible = false;
            // 
            // lstXHLList
            // 
            this.lstXHLList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstXHLList.Font = new System.Drawing.Font("宋体", 9F);
            this.lstXHLList.Location = new System.Drawing.Point(10, 30);
            this.lstXHLList.Name = "lstXHLList";
            this.lstXHLList.RowHeight = 22;
            this.lstXHLList.Size = new System.Drawing.Size(499, 52);
            this.lstXHLList.TabIndex = 0;
            // 
            // ultraPanel3
            // 
            this.ultraPanel3.Controls.Add(this.btnCancel);
            this.ultraPanel3.Controls.Add(this.btnOk);
            this.ultraPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraPanel3.Location = new System.Drawing.Point(0, 196);
            this.ultraPanel3.Name = "ultraPanel3";
            this.ultraPanel3.Size = new System.Drawing.Size(519, 46);
            this.ultraPanel3.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.BottomLineColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(287, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 4;
            this.btnCancel.Size = new System.Drawing.Size(64, 30);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.BottomLineColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(169, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Radius = 4;
            this.btnOk.Size = new System.Drawing.Size(64, 30);
            this.btnOk.TabIndex = 13;
            this.btnOk.Text = "确  定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ultraPanel2
            // 
            this.ultraPanel2.Controls.Add(this.ultraGroupBox2);
            this.ultraPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanel2.Location = new System.Drawing.Point(0, 0);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(519, 104);
            this.ultraPanel2.TabIndex = 4;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.BackColor = System.Drawing.Color.White;
            this.ultraGroupBox2.Controls.Add(this.label4);
            this.ultraGroupBox2.Controls.Add(this.label3);
            this.ultraGroupBox2.Controls.Add(this.label2);
            this.ultraGroupBox2.Controls.Add(this.label1);
            this.ultraGroupBox2.Controls.Add(this.edtDEDJ_2);
            this.ultraGroupBox2.Controls.Add(this.edtDEDW_2);
            this.ultraGroupBox2.Controls.Add(this.edtDEMC_2);
            this.ultraGroupBox2.Controls.Add(this.edtXS_2);
            this.ultraGroupBox2.Controls.Add(this.cboOp_2);
            this.ultraGroupBox2.Controls.Add(this.edtDEBH_2);
            this.ultraGroupBox2.Controls.Add(this.edtDEDJ_1);
            this.ultraGroupBox2.Controls.Add(this.edtDEDW_1);
            this.ultraGroupBox2.Controls.Add(this.edtDEMC_1);
            this.ultraGroupBox2.Controls.Add(this.edtXS_1);
            this.ultraGroupBox2.Controls.Add(this.cboOp_1);
            this.ultraGroupBox2.Controls.Add(this.edtDEBH_1);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox2.Font = new System.Drawing.Font("宋体", 9F);
            this.ultraGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(519, 104);
            this.ultraGroupBox2.TabIndex = 4;
            this.ultraGroupBox2.TabStop = false;
            this.ultraGroupBox2.Text = "定额信息";
            this.ultraGroupBox2.SizeChanged += new System.EventHandler(this.ultraGroupBox2_SizeChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(12, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 21);
            this.label4.TabIndex = 31;
            this.label4.Text = "单价";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(12, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 21);
            this.label3.TabIndex = 30;
            this.label3.Text = "定额名称";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(273, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 21);
            this.label2.TabIndex = 29;
            this.label2.Text = "系数";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 21);
            this.label1.TabIndex = 28;
            this.label1.Text = "定额编号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // edtDEDJ_2
            // 
            this.edtDEDJ_2.BackColor = System.Drawing.Color.White;
            this.edtDEDJ_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtDEDJ_2.Location = new System.Drawing.Point(198, 75);
            this.edtDEDJ_2.Name = "edtDEDJ_2";
            this.edtDEDJ_2.Size = new System.Drawing.Size(115, 21);
            this.edtDEDJ_2.TabIndex = 27;
            // 
            // edtDEDW_2
            // 
            this.edtDEDW_2.BackColor = System.Drawing.Color.White;
            this.edtDEDW_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtDEDW_2.Location = new System.Drawing.Point(127, 75);
            this.edtDEDW_2.Name = "edtDEDW_2";
            this.edtDEDW_2.Size = new System.Drawing.Size(57, 21);
            this.edtDEDW_2.TabIndex = 26;
            // 
            // edtDEMC_2
            // 
            this.edtDEMC_2.BackColor = System.Drawing.Color.White;
            this.edtDEMC_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtDEMC_2.Location = new System.Drawing.Point(69, 53);
            this.edtDEMC_2.Name = "edtDEMC_2";
            this.edtDEMC_2.Size = new System.Drawing.Size(435, 21);
            this.edtDEMC_2.TabIndex = 25;
            // 
            // edtXS_2
            // 
            this.edtXS_2.BackColor = System.Drawing.Color.White;
            this.edtXS_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtXS_2.Location = new System.Drawing.Point(150, 30);
            this.edtXS_2.Name = "edtXS_2";
            this.edtXS_2.Size = new System.Drawing.Size(97, 21);
            this.edtXS_2.TabIndex = 23;
            this.edtXS_2.Text = "1";
            this.edtXS_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.edtXS_2.TextChanged += new System.EventHandler(this.XsTextChanged);
            // 
            // cboOp_2
            // 
            this.cboOp_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOp_2.Font = new System.Drawing.Font("Microsoft YaHei UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboOp_2.FormattingEnabled = true;
            this.cboOp_2.Items.AddRange(new object[] {
            "*",
            "+",
            "/",
            "-"});
            this.cboOp_2.Location = new System.Drawing.Point(235, 30);
            this.cboOp_2.Name = "cboOp_2";
            this.cboOp_2.Size = new System.Drawing.Size(42, 24);
            this.cboOp_2.TabIndex = 22;
            // 
            // edtDEBH_2
            // 
            this.edtDEBH_2.BackColor = System.Drawing.Color.White;
            this.edtDEBH_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtDEBH_2.ForeColor = System.Drawing.Color.Blue;
            this.edtDEBH_2.Location = new System.Drawing.Point(69, 30);
            this.edtDEBH_2.Name = "edtDEBH_2";
            this.edtDEBH_2.Size = new System.Drawing.Size(198, 21);
            this.edtDEBH_2.TabIndex = 0;
            this.edtDEBH_2.TextChanged += new System.EventHandler(this.edtDEBH_2_TextChanged);
            this.edtDEBH_2.Leave += new System.EventHandler(this.edtDEBH_2_Leave);
            // 
            // edtDEDJ_1
            // 
            this.edtDEDJ_1.BackColor = System.Drawing.Color.White;
            this.edtDEDJ_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtDEDJ_1.Location = new System.Drawing.Point(198, 57);
            this.edtDEDJ_1.Name = "edtDEDJ_1";
            this.edtDEDJ_1.ReadOnly = true;
            this.edtDEDJ_1.Size = new System.Drawing.Size(115, 21);
            this.edtDEDJ_1.TabIndex = 18;
            // 
            // edtDEDW_1
            // 
            this.edtDEDW_1.BackColor = System.Drawing.Color.White;
            this.edtDEDW_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtDEDW_1.Location = new System.Drawing.Point(127, 57);
            this.edtDEDW_1.Name = "edtDEDW_1";
            this.edtDEDW_1.ReadOnly = true;
            this.edtDEDW_1.Size = new System.Drawing.Size(57, 21);
            this.edtDEDW_1.TabIndex = 17;
            // 
            // edtDEMC_1
            // 
            this.edtDEMC_1.BackColor = System.Drawing.Color.White;
            this.edtDEMC_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtDEMC_1.Location = new System.Drawing.Point(69, 53);
            this.edtDEMC_1.Name = "edtDEMC_1";
            this.edtDEMC_1.ReadOnly = true;
            this.edtDEMC_1.Size = new System.Drawing.Size(190, 21);
            this.edtDEMC_1.TabIndex = 16;
            // 
            // edtXS_1
            // 
            this.edtXS_1.BackColor = System.Drawing.Color.White;
            this.edtXS_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtXS_1.Location = new System.Drawing.Point(150, 30);
            this.edtXS_1.Name = "edtXS_1";
            this.edtXS_1.Size = new System.Drawing.Size(97, 21);
            this.edtXS_1.TabIndex = 14;
            this.edtXS_1.Text = "1";
            this.edtXS_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.edtXS_1.TextChanged += new System.EventHandler(this.XsTextChanged);
            // 
            // cboOp_1
            // 
            this.cboOp_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOp_1.Font = new System.Drawing.Font("Microsoft YaHei UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboOp_1.FormattingEnabled = true;
            this.cboOp_1.Items.AddRange(new object[] {
            "*",
            "+",
            "/",
            "-"});
            this.cboOp_1.Location = new System.Drawing.Point(235, 30);
            this.cboOp_1.Name = "cboOp_1";
            this.cboOp_1.Size = new System.Drawing.Size(42, 24);
            this.cboOp_1.TabIndex = 13;
            // 
            // edtDEBH_1
            // 
            this.edtDEBH_1.BackColor = System.Drawing.Color.White;
            this.edtDEBH_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edtDEBH_1.Location = new System.Drawing.Point(69, 30);
            this.edtDEBH_1.Name = "edtDEBH_1";
            this.edtDEBH_1.ReadOnly = true;
            this.edtDEBH_1.Size = new System.Drawing.Size(198, 21);
            this.edtDEBH_1.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "定额编号";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "定额名称";
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "单位";
            this.treeListColumn3.FieldName = "treeListColumn3";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "单价";
            this.treeListColumn4.FieldName = "treeListColumn4";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "系数";
            this.treeListColumn5.FieldName = "treeListColumn5";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "调整";
            this.treeListColumn6.FieldName = "treeListColumn6";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 5;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "人工费";
            this.treeListColumn7.FieldName = "treeListColumn7";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 6;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "机械费";
            this.treeListColumn8.FieldName = "treeListColumn8";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 7;
            // 
            // ultraPanel5
            // 
            this.ultraPanel5.BackColor = System.Drawing.Color.White;
            this.ultraPanel5.Controls.Add(this.rdoAdd);
            this.ultraPanel5.Controls.Add(this.rdoRGJJX);
            this.ultraPanel5.Controls.Add(this.rdoCheckAll);
            this.ultraPanel5.Controls.Add(this.rdoPlus);
            this.ultraPanel5.Controls.Add(this.rdoJX);
            this.ultraPanel5.Controls.Add(this.rdoCZCW);
            this.ultraPanel5.Controls.Add(this.rdoRG);
            this.ultraPanel5.Controls.Add(this.rdoCL);
            this.ultraPanel5.Controls.Add(this.cbIsForJcSl);
            this.ultraPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanel5.Location = new System.Drawing.Point(4, 206);
            this.ultraPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ultraPanel5.Name = "ultraPanel5";
            this.ultraPanel5.Size = new System.Drawing.Size(519, 62);
            this.ultraPanel5.TabIndex = 7;
            // 
            // rdoAdd
            // 
            this.rdoAdd.AutoSize = true;
            this.rdoAdd.Location = new System.Drawing.Point(320, 22);
            this.rdoAdd.Name = "rdoAdd";
            this.rdoAdd.Size = new System.Drawing.Size(80, 20);
            this.rdoAdd.TabIndex = 26;
            this.rdoAdd.Text = "新增定额";
            this.rdoAdd.UseVisualStyleBackColor = true;
            this.rdoAdd.CheckedChanged += new System.EventHandler(this.RdoCheckChange);
            // 
            // rdoRGJJX
            // 
            this.rdoRGJJX.AutoSize = true;
            this.rdoRGJJX.Location = new System.Drawing.Point(158, 22);
            this.rdoRGJJX.Name = "rdoRGJJX";
            this.rdoRGJJX.Size = new System.Drawing.Size(110, 20);
            this.rdoRGJJX.TabIndex = 27;
            this.rdoRGJJX.TabStop = true;
            this.rdoRGJJX.Text = "人工机械调整";
            this.rdoRGJJX.UseVisualStyleBackColor = true;
            this.rdoRGJJX.CheckedChanged += new System.EventHandler(this.RdoCheckChange);
            // 
            // rdoCheckAll
            // 
            this.rdoCheckAll.AutoSize = true;
            this.rdoCheckAll.Location = new System.Drawing.Point(27, 22);
            this.rdoCheckAll.Name = "rdoCheckAll";
            this.rdoCheckAll.Size = new System.Drawing.Size(89, 20);
            this.rdoCheckAll.TabIndex = 29;
            this.rdoCheckAll.TabStop = true;
            this.rdoCheckAll.Text = "单价不调整";
            this.rdoCheckAll.UseVisualStyleBackColor = true;
            this.rdoCheckAll.CheckedChanged += new System.EventHandler(this.RdoCheckChange);
            // 
            // rdoPlus
            // 
            this.rdoPlus.AutoSize = true;
            this.rdoPlus.Location = new System.Drawing.Point(272, 22);
            this.rdoPlus.Name = "rdoPlus";
            this.rdoPlus.Size = new System.Drawing.Size(62, 20);
            this.rdoPlus.TabIndex = 28;
            this.rdoPlus.Text = "附加调整";
            this.rdoPlus.UseVisualStyleBackColor = true;
            this.rdoPlus.CheckedChanged += new System.EventHandler(this.RdoCheckChange);
            // 
            // rdoJX
            // 
            this.rdoJX.AutoSize = true;
            this.rdoJX.Location = new System.Drawing.Point(158, 44);
            this.rdoJX.Name = "rdoJX";
            this.rdoJX.Size = new System.Drawing.Size(98, 20);
            this.rdoJX.TabIndex = 30;
            this.rdoJX.TabStop = true;
            this.rdoJX.Text = "机械费调整";
            this.rdoJX.UseVisualStyleBackColor = true;
            this.rdoJX.CheckedChanged += new System.EventHandler(this.RdoCheckChange);
            // 
            // rdoCZCW
            // 
            this.rdoCZCW.AutoSize = true;
            this.rdoCZCW.Location = new System.Drawing.Point(272, 44);
            this.rdoCZCW.Name = "rdoCZCW";
            this.rdoCZCW.Size = new System.Drawing.Size(74, 20);
            this.rdoCZCW.TabIndex = 31;
            this.rdoCZCW.Text = "材差调整";
            this.rdoCZCW.UseVisualStyleBackColor = true;
            this.rdoCZCW.CheckedChanged += new System.EventHandler(this.RdoCheckChange);
            // 
            // rdoRG
            // 
            this.rdoRG.AutoSize = true;
            this.rdoRG.Location = new System.Drawing.Point(27, 44);
            this.rdoRG.Name = "rdoRG";
            this.rdoRG.Size = new System.Drawing.Size(86, 20);
            this.rdoRG.TabIndex = 32;
            this.rdoRG.TabStop = true;
            this.rdoRG.Text = "人工费调整";
            this.rdoRG.UseVisualStyleBackColor = true;
            this.rdoRG.CheckedChanged += new System.EventHandler(this.RdoCheckChange);
            // 
            // rdoCL
            // 
            this.rdoCL.AutoSize = true;
            this.rdoCL.Location = new System.Drawing.Point(380, 44);
            this.rdoCL.Name = "rdoCL";
            this.rdoCL.Size = new System.Drawing.Size(74, 20);
            this.rdoCL.TabIndex = 33;
            this.rdoCL.TabStop = true;
            this.rdoCL.Text = "材料费调整";
            this.rdoCL.UseVisualStyleBackColor = true;
            this.rdoCL.Visible = false;
            this.rdoCL.CheckedChanged += new System.EventHandler(this.RdoCheckChange);
            // 
            // cbIsForJcSl
            // 
            this.cbIsForJcSl.AutoSize = true;
            this.cbIsForJcSl.Location = new System.Drawing.Point(380, 22);
            this.cbIsForJcSl.Name = "cbIsForJcSl";
            this.cbIsForJcSl.Size = new System.Drawing.Size(99, 20);
            this.cbIsForJcSl.TabIndex = 34;
            this.cbIsForJcSl.Text = "绿色施工费";
            this.cbIsForJcSl.UseVisualStyleBackColor = true;
            this.cbIsForJcSl.CheckedChanged += new System.EventHandler(this.cbIsForJcSl_CheckedChanged);
            // 
            // DedjhsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this.ultraPanel5);
            this.Font = new System.Drawing.Font("宋体", 10.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::RaldaZa.Properties.Resources.计价;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "DedjhsForm";
            this.ShowInTaskbar = false;
            this.Text = "单价换算";
            this.ultraPanel1.ResumeLayout(false);
            this.ultraPanel4.ResumeLayout(false);
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ultraPanel3.ResumeLayout(false);
            this.ultraPanel2.ResumeLayout(false);
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            this.ultraPanel5.ResumeLayout(false);
            this.ultraPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

		TreeListColumn treeListColumn1;
		TreeListColumn treeListColumn2;
		TreeListColumn treeListColumn3;
		TreeListColumn treeListColumn4;
		TreeListColumn treeListColumn5;
		TreeListColumn treeListColumn6;
		TreeListColumn treeListColumn7;
		TreeListColumn treeListColumn8;
        private Panel ultraPanel5;
        private GroupBox ultraGroupBox1;
        private Label label5;
        private cxTreeList lstXHLList;
        RadioButton rdoAdd;
        RadioButton rdoRGJJX;
        RadioButton rdoCheckAll;
        RadioButton rdoPlus;
        RadioButton rdoJX;
        RadioButton rdoCZCW;
        RadioButton rdoRG;
        RadioButton rdoCL;
        private CheckBox cbIsForJcSl;

        /// <summary>
        /// 人工费、机械费附加调整 (no box of the dialog sets them: 0) and a ration price typed in place of the library's
        /// (none); DeDj and the radio captions read them.
        /// </summary>
        private double plusvalue1 = 0;
        private double plusvalue2 = 0;
        private XmItem XgDeDj = null;

        /// <summary>
        /// Whether the conversion is kept as the ration's own content only (the ration's coefficients are then not
        /// written back by the document); the dialog has no box for it.
        /// </summary>
        private bool isContentHsDe = false;

        /// <summary>
        /// The conversion item DeDj writes the coefficients to.
        /// </summary>
        public CrHsItem CrHsItem { get; set; } = new CrHsItem();

        /// <summary>
        /// The conversion the dialog gave on OK: the ration of row 2 (code, name, unit, price) with the coefficients
        /// (Deds_2 人工费, Deds_3 机械费) and operator; null until OK.
        /// </summary>
        public XmItem Deda { get; private set; }

        /// <summary>
        /// The dialog's ration (row 2: code, name, unit, price) into item, which becomes Deda.
        /// </summary>
        private void GetDedo(XmItem item)
        {
            // A price that won't parse, such as "", becomes 0.
            double dj;
            item.BH = edtDEBH_2.Text;
            item.MC = edtDEMC_2.Text;
            item.DW = edtDEDW_2.Text;
            item.DJ = double.TryParse(edtDEDJ_2.Text, out dj) ? dj : 0;
            this.Deda = item;
        }

        /// <summary>
        /// The dialog's key (RationName) and the relation id of the ration it converts: the ration's Guid (given one
        /// when it has none); null without a ration.
        /// </summary>
        private void GetDeClType(out string rationName, out string rationRelationGuid)
        {
            rationName = this.RationName;
            rationRelationGuid = null;
            if (CurXmItem != null)
            {
                // The new Guid is stored on CurXmItem, so a later OK reuses the same id.
                if (string.IsNullOrEmpty(CurXmItem.Guid))
                    CurXmItem.Guid = Guid.NewGuid().ToString();
                rationRelationGuid = CurXmItem.Guid;
            }
        }

        /// <summary>
        /// The coefficients typed (Xs1 人工费, Xs2 机械费) and the operator (Opr) into the item; HsLog names them.
        /// </summary>
        private void ApplyAllValue(XmItem item)
        {
            // Deds and Deds_2 both take Xs1. With Xs1 1.2 and Xs2 1, HsLog becomes "单价换算 人工费*1.2
            // 机械费*1".
            item.Deds = Xs1;
            item.Deds_2 = Xs1;
            item.Deds_3 = Xs2;
            item.dedj_mark = Opr.ToString();
            this.HsLog = Lb + " 人工费" + Opr + Xs1 + " 机械费" + Opr + Xs2;
        }

        /// <summary>
        /// The conversion item's coefficient (Xs) is row 1's; its log names the conversion.
        /// </summary>
        private void ApplyAllValue(CrHsItem item)
        {
            item.Xs = Xs1;
            // With Xs1 1.2 and Xs2 1 the log is "单价换算(1.2,1)".
            item.DeHsLog = Lb + "(" + Xs1 + "," + Xs2 + ")";
        }
	}
}
