using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare.企业数据.Interface;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// An enterprise data view: a window that shows the properties of the row it is bound to.
    /// Shared views are kept and rebound rather than closed.
    /// </summary>
    public class EnterpriseDataView : Form, IEnterpriseDataView
    {
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill };

        public EnterpriseDataView(bool shared)
        {
            Shared = shared;
            Controls.Add(_grid);
        }

        public bool Shared { get; private set; }

        /// <summary>The row shown.</summary>
        public object Data
        {
            get { return _grid.SelectedObject; }
            set { _grid.SelectedObject = value; }
        }

        /// <summary>The last value pushed to the view (a bill's YBH or the bill).</summary>
        public object Value { get; set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (Shared && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
