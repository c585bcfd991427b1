using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// 在线调价表: the price-adjustment tables the price service publishes for a province, city (and county).
    /// The service gives no answer here, so the window says none was found.
    /// </summary>
    public class SjtbForm : Form
    {
        private readonly Label lblArea;
        private readonly ListBox lstTables;

        public SjtbForm(string province, string city) : this(province, city, null)
        {
        }

        public SjtbForm(string province, string city, string county)
        {
            Province = province;
            City = city;
            County = county;
            lblArea = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft,
                Text = string.Join(" ", new[] { province, city, county }) };
            lstTables = new ListBox { Dock = DockStyle.Fill };
            lstTables.Items.Add("未找到在线调价表");
            Controls.Add(lstTables);
            Controls.Add(lblArea);
            ClientSize = new Size(360, 240);
            StartPosition = FormStartPosition.CenterParent;
            Text = "在线调价表";
        }

        public string Province { get; private set; }
        public string City { get; private set; }
        public string County { get; private set; }

        /// <summary>The tables listed (the service's answer; none here).</summary>
        public int TableCount
        {
            get { return 0; }
        }
    }
}
