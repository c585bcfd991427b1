/*
 * Provides a fixed-size dialog base: derived forms place their controls in pnlClient above a
 * bottom bar holding OK and Cancel. Clicking OK first runs OnOk, so a subclass can capture its
 * input, and then the dialog closes with DialogResult.OK. GetValue combines WindowValue<T> and
 * ConfigValue_t into a one-call enum picker. The required order is: set configValue, then
 * LoadConfig, then SelectedValue, then ShowDialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总命令的对话框：标题（窗体标题），确定（btnOK）与取消（btnCancel）两个按钮；
    /// LoadConfig 按配置名布置窗体，GetValue 让用户从一个枚举的值中选一个
    /// </summary>
    public class WindowBase3 : Form
    {
        protected readonly Panel pnlClient;
        protected readonly Button btnOK;
        protected readonly Button btnCancel;

        public WindowBase3()
        {
            this.pnlClient = new Panel { Name = "pnlClient", Dock = DockStyle.Fill };
            var pnlButtons = new Panel { Name = "pnlButtons", Dock = DockStyle.Bottom, Height = 36 };
            // The Click handler runs before the modal loop ends, so whatever OnOk stores is ready
            // when ShowDialog returns.
            this.btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Location = new Point(110, 6) };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(200, 6) };
            this.btnOK.Click += (sender, e) => this.OnOk();
            pnlButtons.Controls.Add(this.btnOK);
            pnlButtons.Controls.Add(this.btnCancel);
            // pnlClient is added before the bottom panel so that docking places the buttons first
            // and the Fill panel takes only the remaining space.
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(pnlButtons);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(300, 150);
        }

        /// <summary> 窗体的标题 </summary>
        public string 窗体标题
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// 按配置名布置窗体；配置名作标题（另设窗体标题时以其为准）
        /// </summary>
        public virtual void LoadConfig(string configName = null)
        {
            // A null or empty name keeps the current title.
            if (!string.IsNullOrEmpty(configName))
                this.Text = configName;
        }

        /// <summary> 按确定时取下输入的值 </summary>
        protected virtual void OnOk()
        {
        }

        /// <summary>
        /// 让用户从枚举 T 的值中选一个（首个值“不操作”不列出），defaultValue 为选好的值；取消时为“不操作”（T 的默认值）
        /// </summary>
        public static T GetValue<T>(T defaultValue, string title) where T : struct
        {
            // default(T) is skipped, so for an enum whose 0 is 不操作 only the other values are
            // offered, in Enum.GetValues order.
            var values = Enum.GetValues(typeof(T)).Cast<T>().Where(v => !v.Equals(default(T))).ToList();
            using (var w = new WindowValue<T>())
            {
                // The combo items are the enum names; ConfigValue_t drops nulls and duplicates.
                w.configValue = new ConfigValue_t(values.Select(v => v.ToString()));
                // configValue must be set before this call, because LoadConfig copies its values
                // into the combo box.
                w.LoadConfig(title);
                // This may be set after LoadConfig because the selection is applied when the form
                // becomes visible.
                w.SelectedValue = defaultValue;
                // Cancel, Esc or closing the window all return default(T), the same value as 不操作.
                if (w.ShowDialog() != DialogResult.OK)
                    return default(T);
                return w.SelectedValue;
            }
        }
    }

    /// <summary>
    /// 可选的值（文本）
    /// </summary>
    public class ConfigValue_t
    {
        public ConfigValue_t(System.Collections.Generic.IEnumerable<string> values)
        {
            // Distinct keeps first occurrences in order, so ["A", null, "B", "A"] becomes ["A",
            // "B"].
            this.Values = values.Where(v => v != null).Distinct().ToList();
        }

        public System.Collections.Generic.List<string> Values { get; private set; }
    }

    /// <summary>
    /// 从 configValue 的值中选一个（cboValue）的对话框；SelectedValue 为选中的值
    /// </summary>
    public class WindowValue<T> : WindowBase3
    {
        private readonly ComboBox cboValue;

        public WindowValue()
        {
            var label = new Label { Name = "lblValue", Text = "请选择：", Location = new Point(12, 20), AutoSize = true };
            this.cboValue = new ComboBox { Name = "cboValue", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 16), Width = 190 };
            this.pnlClient.Controls.Add(label);
            this.pnlClient.Controls.Add(this.cboValue);
        }

        /// <summary> 可选的值 </summary>
        public ConfigValue_t configValue { get; set; }

        /// <summary> 选中的值 </summary>
        public T SelectedValue { get; set; }

        /// <summary>
        /// 列出可选的值，选中 SelectedValue
        /// </summary>
        public override void LoadConfig(string configName = null)
        {
            base.LoadConfig(configName);
            this.cboValue.Items.Clear();
            if (this.configValue != null)
                this.cboValue.Items.AddRange(this.configValue.Values.Cast<object>().ToArray());
            // The initial selection waits until the form is shown, which lets callers set
            // SelectedValue after LoadConfig.
            this.VisibleChanged += (sender, e) =>
            {
                // The combo box is matched by the value's ToString text, which for enums is the
                // name that GetValue listed.
                if (this.Visible && this.SelectedValue != null)
                    this.cboValue.SelectedItem = this.SelectedValue.ToString();
            };
        }

        protected override void OnOk()
        {
            // With nothing selected, SelectedValue is reset to default(T).
            var text = this.cboValue.SelectedItem as string;
            if (text == null)
                this.SelectedValue = default(T);
            else if (typeof(T).IsEnum)
                this.SelectedValue = (T)Enum.Parse(typeof(T), text);
            else
                this.SelectedValue = (T)Convert.ChangeType(text, typeof(T));
        }
    }
}
