/*
 * A dialog built in code that lists table codes taken from JsTable as checkable items and exposes
 * the checked codes once it closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 选含量表目录的窗体：列出 JsTable 中的各表（“#表码&amp;名称&amp;序号&amp;列名”），勾选的表码为 Catalogs
    /// </summary>
    public class AddClGroupFrm : Form
    {
        private CheckedListBox lstCatalogs;
        private Button btnOK;
        private Button btnCancel;

        public AddClGroupFrm()
        {
            lstCatalogs = new CheckedListBox { Name = "lstCatalogs", Dock = DockStyle.Fill, CheckOnClick = true };
            btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // Docking lays out the controls added last first, so the buttons take the bottom edge
            // and the list fills the space above them.
            Controls.Add(lstCatalogs);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = "选择含量表";
            StartPosition = FormStartPosition.CenterParent;
            Load += (sender, e) =>
            {
                // The list is filled on Load, so JsTable must be set before the form is shown.
                // Entries are split on '#' with empty ones dropped, and each keeps only the text
                // before its first '&'. Example: "#A1&x&1&c#B2&y" lists A1 and B2.
                foreach (string table in (JsTable ?? string.Empty).Split(new[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries))
                    lstCatalogs.Items.Add(table.Split('&')[0]);
            };
        }

        public string JsTable { get; set; }

        public List<string> Catalogs
        {
            // Read from the list each time, so it reflects the current checks and is empty when
            // nothing is checked.
            get { return lstCatalogs.CheckedItems.Cast<string>().ToList(); }
        }
    }
}
