/*
 * Calculator dialog: Calculate cleans the typed text and evaluates it. The click handler shows the
 * result rounded and puts "expression=result" at the top of the list, and a double-click puts that
 * line's expression back into the box.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 多功能计算器: works out the arithmetic expression typed (+ - * / × ÷ and brackets, full-width
    /// ones too) and keeps each one worked out with its result in a list, the latest first.
    /// </summary>
    public class Form多功能计算器 : Form
    {
        private readonly IAppWorkspace _appWorkspace;
        private TextBox txtExpression;
        private Button btnCalc;
        private Label lblResult;
        private ListBox lstHistory;
        private Button btnClose;

        public Form多功能计算器(IAppWorkspace appWorkspace)
        {
            _appWorkspace = appWorkspace;
            InitializeComponent();
        }

        /// <summary>
        /// The value of the expression; null when it is no arithmetic expression.
        /// </summary>
        public static double? Calculate(string expression)
        {
            // Full-width signs become ASCII first, so "（1＋2）×3" is evaluated as "(1+2)*3", giving
            // 9.
            string text = (expression ?? "").Replace('×', '*').Replace('÷', '/').Replace('（', '(').Replace('）', ')').Replace('＋', '+').Replace('－', '-').Trim();
            if (text.Length == 0)
                return null;
            // Only digits, points, spaces, brackets and the four operators pass, so
            // DataTable.Compute never sees names, functions or comparisons.
            foreach (char c in text)
                if (!(char.IsDigit(c) || c == '.' || c == ' ' || "+-*/()".IndexOf(c) >= 0))
                    return null;
            try
            {
                using (DataTable table = new DataTable())
                {
                    object value = table.Compute(text, "");
                    double result = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    // A failure inside Compute and an infinite or NaN result both end as null, so
                    // dividing by zero never shows a value.
                    return double.IsInfinity(result) || double.IsNaN(result) ? (double?)null : result;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            double? result = Calculate(txtExpression.Text);
            if (result == null)
            {
                lblResult.Text = "表达式有误";
                return;
            }
            // Rounded to six places with '.' as the decimal point, so 1/3 shows as 0.333333; the
            // history line takes this same text.
            lblResult.Text = Math.Round(result.Value, 6).ToString(CultureInfo.InvariantCulture);
            lstHistory.Items.Insert(0, txtExpression.Text.Trim() + "=" + lblResult.Text);
        }

        private void lstHistory_DoubleClick(object sender, EventArgs e)
        {
            // A line of the list is taken up again: its expression goes back into the box.
            string line = lstHistory.SelectedItem as string;
            if (line != null)
                txtExpression.Text = line.Substring(0, line.LastIndexOf('='));
        }

        private void InitializeComponent()
        {
            this.txtExpression = new TextBox { Name = "txtExpression", Location = new System.Drawing.Point(12, 12), Width = 260 };
            this.btnCalc = new Button { Name = "btnCalc", Text = "计算", Location = new System.Drawing.Point(280, 10) };
            this.lblResult = new Label { Name = "lblResult", Location = new System.Drawing.Point(12, 42), Width = 340 };
            this.lstHistory = new ListBox { Name = "lstHistory", Location = new System.Drawing.Point(12, 68), Size = new System.Drawing.Size(343, 150) };
            this.btnClose = new Button { Name = "btnClose", Text = "关闭", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(280, 226) };
            this.btnCalc.Click += new EventHandler(this.btnCalc_Click);
            this.lstHistory.DoubleClick += new EventHandler(this.lstHistory_DoubleClick);
            this.Controls.Add(this.txtExpression);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.lstHistory);
            this.Controls.Add(this.btnClose);
            this.AcceptButton = this.btnCalc;
            this.CancelButton = this.btnClose;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(367, 260);
            this.Name = "Form多功能计算器";
            this.Text = "多功能计算器";
        }
    }
}
