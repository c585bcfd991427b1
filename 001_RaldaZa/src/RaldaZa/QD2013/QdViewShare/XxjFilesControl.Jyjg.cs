using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// The panel in a 修改局部计价依据 window: a choice box for each valuation-basis file of the project (bulletin,
    /// labour, machine, material price, machine shift, fee and machine-price table).
    /// </summary>
    public partial class XxjFilesControl
    {
        public readonly JyjgPopBox popXxjTxtBox = new JyjgPopBox { Name = "popXxjTxtBox" };
        public readonly JyjgPopBox popRgTxtBox = new JyjgPopBox { Name = "popRgTxtBox" };
        public readonly JyjgPopBox popJxTxtBox = new JyjgPopBox { Name = "popJxTxtBox" };
        public readonly JyjgPopBox popCljgTxtBox = new JyjgPopBox { Name = "popCljgTxtBox" };
        public readonly JyjgPopBox popJxtbTxtBox = new JyjgPopBox { Name = "popJxtbTxtBox" };
        public readonly JyjgPopBox popXfTxtBox = new JyjgPopBox { Name = "popXfTxtBox" };
        public readonly JyjgPopBox popJxjgbTxtBox = new JyjgPopBox { Name = "popJxjgbTxtBox" };

        private TableLayoutPanel jyjgPanel;

        /// <summary>Fills the boxes with the project's files and shows them, each with its name, below the panel's boxes.</summary>
        public void BindJyjg(IDocumentWorkspace workspace)
        {
            if (jyjgPanel == null)
            {
                jyjgPanel = new TableLayoutPanel { Name = "jyjgPanel", ColumnCount = 2, Dock = DockStyle.Bottom, Height = 140 };
                jyjgPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
                jyjgPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                string[] names = { "信息价：", "人工价格：", "机械价格：", "材料价格：", "机械台班：" };
                JyjgPopBox[] boxes = { popXxjTxtBox, popRgTxtBox, popJxTxtBox, popCljgTxtBox, popJxtbTxtBox };
                for (int i = 0; i < boxes.Length; i++)
                {
                    jyjgPanel.Controls.Add(new Label { Text = names[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                    boxes[i].Dock = DockStyle.Fill;
                    jyjgPanel.Controls.Add(boxes[i], 1, i);
                }
                Controls.Add(jyjgPanel);
            }
            popXxjTxtBox.Bind(workspace.ListJyjgXxjItem.ItemsSource.Select(p => p.Name));
            popRgTxtBox.Bind(workspace.ListJyjgRgItem.ItemsSource.Select(p => p.RgbFileInfo.Name));
            popJxTxtBox.Bind(workspace.ListJyjgJxItem.ItemsSource.Select(p => p.JxjgbFileInfo.Name));
            popCljgTxtBox.Bind(workspace.ListJyjgCljgItem.ItemsSource.Select(p => p.Name));
            popJxtbTxtBox.Bind(workspace.ListJyjgJxtbItem.ItemsSource.Select(p => p.Name));
        }
    }

    /// <summary>A choice box of file names; choosing past the last name (or in an empty box) chooses nothing.</summary>
    public class JyjgPopBox : ComboBox
    {
        public JyjgPopBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void Bind(IEnumerable names)
        {
            Items.Clear();
            foreach (object name in names)
                Items.Add(name);
        }

        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = value < Items.Count ? value : -1; }
        }
    }
}
