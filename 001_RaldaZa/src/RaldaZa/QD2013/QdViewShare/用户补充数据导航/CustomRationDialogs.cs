/*
 * Supplies the dialogs for maintaining user-supplied rations: a main window type, a small status
 * window, and a base dialog whose subclasses stack labelled rows. Each subclass builds its rows in
 * its constructor through AddRow. It then overrides OnOk to check the input and write through its
 * DataEntities context, calling base.OnOk only once that succeeds. An early return leaves the
 * dialog open, and DataEntities must be set before 确定 is pressed on the forms that save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>The program's main (MDI) window, as a maintenance window's owner.</summary>
    public class CxMdiFrm : Form
    {
        public CxMdiFrm()
        {
            IsMdiContainer = true;
        }
    }

    /// <summary>A small window saying what is being done while it runs.</summary>
    public class ccsComingForm : Form
    {
        /// <summary>
        /// The label fills the fixed-size window, so SetLable's text is shown centred.
        /// </summary>
        private readonly Label lblText = new Label { Name = "lblText", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public ccsComingForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 70);
            Controls.Add(lblText);
        }

        public void SetLable(string title, string text)
        {
            Text = title;
            lblText.Text = text;
        }
    }

    /// <summary>Dialog base: fields laid out one a row with their labels, 确定 and 取消 at the foot.</summary>
    public class CustomRationInputForm : Form
    {
        /// <summary>
        /// Y position of the next row. It starts at 12 and grows by the row height plus 8 with each
        /// AddRow.
        /// </summary>
        private int _top = 12;
        protected readonly Button btnOk = new Button { Name = "btnOk", Text = "确定" };
        /// <summary>
        /// Only Cancel carries a DialogResult. btnOk closes the dialog only when OnOk sets one.
        /// </summary>
        protected readonly Button btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel };

        public CustomRationInputForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 60);
            btnOk.Click += (sender, e) => OnOk();
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Places the label at x 12 (3 pixels lower, to line up with the text) and the control at x
        /// 90, 230 wide. For example, a first 22-high row at top 12 moves _top to 42, the client
        /// height to 86 and both buttons to y 48.
        /// </summary>
        protected T AddRow<T>(string label, T control, int height = 22) where T : Control
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, _top + 3), AutoSize = true });
            control.SetBounds(90, _top, 230, height);
            Controls.Add(control);
            _top += height + 8;
            // The window is resized on every call so that the buttons always sit just under the
            // last row.
            ClientSize = new Size(340, _top + 44);
            btnOk.SetBounds(150, _top + 6, 80, 26);
            btnCancel.SetBounds(240, _top + 6, 80, 26);
            return control;
        }

        protected virtual void OnOk()
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Float. "12.5" gives 12.5, while
        /// "1,200", "12,5", blank or other text give null.
        /// </summary>
        protected static decimal? Number(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : (decimal?)null;
        }
    }

    /// <summary>
    /// 补充定额的主材：填入编号、名称、规格、单位、单价、含量，确定即作为定额 (BindData 所给材料的 CustomRationId) 的主材存入用户补充定额库。
    /// </summary>
    public class DefaultMaterialMatFrm : CustomRationInputForm
    {
        /// <summary>
        /// Set by BindData. Its CustomRationId picks the ration that receives the main material,
        /// and 0 counts as no ration.
        /// </summary>
        private CustomCLZC _clzc;
        private readonly TextBox txtBh, txtMc, txtGg, txtDw, txtDj, txtHl;

        public DefaultMaterialMatFrm()
        {
            txtBh = AddRow("编号", new TextBox { Name = "txtBh" });
            txtMc = AddRow("名称", new TextBox { Name = "txtMc" });
            txtGg = AddRow("规格", new TextBox { Name = "txtGg" });
            txtDw = AddRow("单位", new TextBox { Name = "txtDw" });
            txtDj = AddRow("单价", new TextBox { Name = "txtDj" });
            txtHl = AddRow("含量", new TextBox { Name = "txtHl" });
        }

        public UserRationEntities DataEntities { get; set; }

        public void BindData(CustomCLZC clzc)
        {
            _clzc = clzc;
            if (clzc == null)
                return;
            txtBh.Text = clzc.CLBH;
            txtMc.Text = clzc.CLMC;
            txtGg.Text = clzc.CLGG;
            txtDw.Text = clzc.CLDW;
            // Invariant formatting here matches Number, so an untouched value parses back to the
            // same decimal.
            txtDj.Text = clzc.CLDJ == null ? "" : clzc.CLDJ.Value.ToString(CultureInfo.InvariantCulture);
            txtHl.Text = clzc.HL == null ? "" : clzc.HL.Value.ToString(CultureInfo.InvariantCulture);
        }

        protected override void OnOk()
        {
            // Each failed check shows a message and returns without a DialogResult, so the user
            // can correct the input.
            if (_clzc == null || _clzc.CustomRationId == 0)
            {
                MessageBox.Show(this, "请先选择定额");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtMc.Text))
            {
                MessageBox.Show(this, "请输入材料名称");
                return;
            }
            // A new row gets a fresh Guid and ZC "主材". A 单价 or 含量 that Number cannot parse is
            // stored as null.
            DataEntities.CustomRationContentZcs.Add(new CustomRationContentZc
            {
                CustomRationId = _clzc.CustomRationId,
                CustomRationContentZcId = Guid.NewGuid(),
                MatBH = txtBh.Text,
                ClMc = txtMc.Text,
                ClGg = txtGg.Text,
                ClDw = txtDw.Text,
                ClDj = Number(txtDj.Text),
                HL = Number(txtHl.Text),
                ZC = "主材"
            });
            // base.OnOk closes the dialog only after SaveChanges returns.
            DataEntities.SaveChanges();
            base.OnOk();
        }
    }

    /// <summary>选择目录归属的定额分类；确定后 ClsfId 为所选分类的 Id。</summary>
    public class ImportUcCatalogFrm : CustomRationInputForm
    {
        private readonly ListBox lstClassify;

        /// <summary>
        /// The items themselves are listed. Under the default single selection each item that
        /// selected accepts replaces the last one, so the last match ends up selected.
        /// </summary>
        public ImportUcCatalogFrm(IEnumerable<RationClassify> classify, Func<RationClassify, bool> selected, int maxCol)
        {
            Text = "定额分类";
            lstClassify = AddRow("分类", new ListBox { Name = "lstClassify" }, 160);
            foreach (RationClassify item in classify)
            {
                lstClassify.Items.Add(item);
                if (selected(item))
                    lstClassify.SelectedItem = item;
            }
        }

        /// <summary>
        /// Null until 确定 is pressed with an item selected.
        /// </summary>
        public string ClsfId { get; private set; }

        protected override void OnOk()
        {
            var item = lstClassify.SelectedItem as RationClassify;
            if (item == null)
            {
                MessageBox.Show(this, "请选择定额分类");
                return;
            }
            ClsfId = item.Id;
            base.OnOk();
        }
    }

    /// <summary>
    /// 导入EXCEL数据文件：所选表格第一个工作表的各行（首行为表头）按 编号、名称、单位、单价 作为补充定额导入所给目录。
    /// </summary>
    public class CustomRationImportFrm : CustomRationInputForm
    {
        /// <summary>
        /// Set by CustomInit. OnOk refuses to import while it is null.
        /// </summary>
        private CustomRationCatalog _catalog;
        private readonly TextBox txtFile;

        public CustomRationImportFrm()
        {
            txtFile = AddRow("文件", new TextBox { Name = "txtFile" });
            // The browse button takes its own row with an empty label, 26 high.
            var browse = AddRow("", new Button { Name = "btnBrowse", Text = "浏览..." }, 26);
            browse.Click += (sender, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = "Excel文件|*.xls;*.xlsx" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtFile.Text = dialog.FileName;
                }
            };
        }

        public CxMdiFrm MDIFaceFrm { get; set; }

        public UserRationEntities DataEntities { get; set; }

        public string FileName { get { return txtFile.Text; } set { txtFile.Text = value; } }

        /// <summary>catalog: the catalog imported into; kind and name: what is imported (定额, 补充定额).</summary>
        public void CustomInit(CustomRationCatalog catalog, string kind, string name, string filter, bool append)
        {
            _catalog = catalog;
        }

        protected override void OnOk()
        {
            if (_catalog == null)
            {
                MessageBox.Show(this, "请先选择目录");
                return;
            }
            // The path typed or picked must name an existing file.
            if (!File.Exists(txtFile.Text))
            {
                MessageBox.Show(this, "请选择要导入的文件");
                return;
            }
            NPOI.SS.UserModel.IWorkbook workbook;
            // WorkbookFactory reads the whole workbook from the stream, which is closed right
            // after.
            using (var stream = File.OpenRead(txtFile.Text))
                workbook = NPOI.SS.UserModel.WorkbookFactory.Create(stream);
            NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(0);
            // Numbering continues from the largest Idx already in the catalog, with a null Idx
            // counted as 0 and an empty catalog starting at 0. For example, existing Idx 1, 2 and
            // 5 make the imported rows 6, 7 and so on.
            int idx = DataEntities.CustomRations.Where(p => p.CatalogId == _catalog.CatalogId).Select(p => p.Idx ?? 0).DefaultIfEmpty(0).Max();
            // Starts one past FirstRowNum to skip the header row. LastRowNum is inclusive.
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                NPOI.SS.UserModel.IRow row = sheet.GetRow(r);
                // A missing row or cell reads as "", and every value is trimmed.
                Func<int, string> cell = c => row == null || row.GetCell(c) == null ? "" : row.GetCell(c).ToString().Trim();
                // Rows with both 编号 and 名称 blank are skipped and use up no Idx.
                if (cell(0) == "" && cell(1) == "")
                    continue;
                // Columns 0 to 3 are 编号, 名称, 单位 and 单价. A 单价 that Number cannot parse becomes
                // null.
                DataEntities.CustomRations.Add(new CustomRation { CatalogId = _catalog.CatalogId, Idx = ++idx, BH = cell(0), MC = cell(1), DW = cell(2), DJ = Number(cell(3)) });
            }
            // The loop only adds rows to the context, and this single call writes them all
            // together.
            DataEntities.SaveChanges();
            base.OnOk();
        }
    }
}
