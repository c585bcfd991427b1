using System.Windows.Forms;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 查看文本：a read-only window showing a text (such as a bill item's features) under a title.
    /// </summary>
    public class FrmViewText : Form
    {
        public readonly TextBox txt;

        public FrmViewText(string title)
        {
            txt = new TextBox { Name = "txt", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            Controls.Add(txt);
            ClientSize = new System.Drawing.Size(420, 300);
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
        }
    }
}
