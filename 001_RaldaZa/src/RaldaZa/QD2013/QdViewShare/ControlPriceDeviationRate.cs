using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// The control price's deviation rate (控制价单价偏差率) box of the centralized pricing selection: shown once loaded
    /// from the project's centralized pricing option (its KzjDjPcl), written back to it on 执行.
    /// </summary>
    public class ControlPriceDeviationRate : UserControl
    {
        private readonly Label lblRate;
        private readonly TextBox txtRate;
        private readonly Label lblCount;
        private int checkedCount;
        private bool rateShown;

        public ControlPriceDeviationRate()
        {
            lblRate = new Label { Text = "控制价单价偏差率", AutoSize = true, Location = new Point(3, 6) };
            txtRate = new TextBox { Name = "txtRate", Location = new Point(110, 3), Size = new Size(90, 21) };
            lblCount = new Label { AutoSize = true, Location = new Point(3, 30) };
            Controls.Add(lblRate);
            Controls.Add(txtRate);
            Controls.Add(lblCount);
            SetRateVisible(false);
        }

        /// <summary>The rate as typed (an expression such as {L_DD}, or a number).</summary>
        public string Rate
        {
            get { return txtRate.Text; }
            set { txtRate.Text = value; }
        }

        /// <summary>Loads the rate of the workspace's project and shows the box.</summary>
        public void Init(IDocumentWorkspace workspace)
        {
            JzzjOption option = workspace == null || workspace.Document == null ? null : workspace.Document.JzzjOption;
            Rate = option == null ? new JzzjOption().KzjDjPcl : option.KzjDjPcl;
            checkedCount = 0;
            lblCount.Text = string.Empty;
            SetRateVisible(true);
        }

        /// <summary>Empties and hides the box.</summary>
        public void Clear()
        {
            Rate = string.Empty;
            checkedCount = 0;
            lblCount.Text = string.Empty;
            SetRateVisible(false);
        }

        public bool IsRateVisible()
        {
            return rateShown;
        }

        /// <summary>Counts the ticks and unticks of the merge and 独立费 boxes the rate will apply to.</summary>
        public void CheckNodeAndIntegration(CellValueChangedEventArgs args)
        {
            if (args == null) return;
            checkedCount += true.Equals(args.Value) ? 1 : -1;
            if (checkedCount < 0) checkedCount = 0;
            lblCount.Text = checkedCount == 0 ? string.Empty : "已勾选 " + checkedCount + " 项";
        }

        /// <summary>Writes the shown rate into the project's option (an empty rate restores {L_DD}).</summary>
        public void IntegrationPriceDevRate(IDocumentWorkspace workspace)
        {
            if (!IsRateVisible() || workspace == null || workspace.Document == null) return;
            if (workspace.Document.JzzjOption == null)
                workspace.Document.JzzjOption = new JzzjOption();
            workspace.Document.JzzjOption.KzjDjPcl = Rate;
        }

        private void SetRateVisible(bool visible)
        {
            rateShown = visible;
            lblRate.Visible = visible;
            txtRate.Visible = visible;
            lblCount.Visible = visible;
        }
    }
}
