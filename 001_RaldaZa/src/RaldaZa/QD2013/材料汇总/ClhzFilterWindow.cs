/*
 * Dialog for the custom query text; GridControlSource names the only table a filter applies to.
 * The text is trimmed when OK is pressed, so blank input comes back empty and SetFilter treats it
 * as clearing the query.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 过滤所作用的表
    /// </summary>
    public enum GridControlSource
    {
        材料汇总,
    }

    /// <summary>
    /// 自定义查询：输入汇总项的编码或名称所含的文本（txtFilter）；空文本为取消查询
    /// </summary>
    public class ClhzFilterWindow : WindowBase3
    {
        private readonly TextBox txtFilter;

        public ClhzFilterWindow(string filterExpression)
        {
            var label = new Label { Name = "lblFilter", Text = "编码或名称含：", Location = new Point(12, 20), AutoSize = true };
            // A null starting expression shows an empty box.
            this.txtFilter = new TextBox { Name = "txtFilter", Text = filterExpression ?? string.Empty, Location = new Point(110, 16), Width = 160 };
            this.pnlClient.Controls.Add(label);
            this.pnlClient.Controls.Add(this.txtFilter);
            this.Text = "自定义查询";
        }

        /// <summary> 确定时输入的文本 </summary>
        public string FilterExpression { get; private set; }

        protected override void OnOk()
        {
            this.FilterExpression = this.txtFilter.Text.Trim();
        }
    }
}
