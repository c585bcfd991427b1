using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.装材汇总;

namespace UI.QD2013.JA自主平台0925.异步操作
{
    /// <summary>
    /// The grid of a 装材汇总 navigation view: a list of the rows (类别码, 名称) it is given.
    /// </summary>
    public class StaticCustomGridView : UserControl, RaldaZa.QD2013.View.ISetFontSize, RaldaZa.QD2013.Interface.IKeyboardSupperControl
    {
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };

        private List<装材汇总行> _rows = new List<装材汇总行>();

        public StaticCustomGridView()
        {
            this._list.Columns.Add("类别码", 80);
            this._list.Columns.Add("名称", 200);
            this.Controls.Add(this._list);
        }

        public Func<string, object> CreateCombox { get; set; }

        public Func<string, string> GetLayoutTemplate { get; set; }

        public Func<string, string> GetLayouts { get; set; }

        public event EventHandler SetSplitRight;

        public event EventHandler SetLayoutSkin;

        /// <summary>
        /// The depth the page opens the rows to.
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// The rows shown, in order.
        /// </summary>
        public List<装材汇总行> Rows
        {
            get { return this._rows; }
            set
            {
                this._rows = value ?? new List<装材汇总行>();
                this.RefreshDescription();
            }
        }

        /// <summary>
        /// Shows the rows again.
        /// </summary>
        public void RefreshDescription()
        {
            this._list.BeginUpdate();
            this._list.Items.Clear();
            foreach (装材汇总行 row in this._rows)
                this._list.Items.Add(new ListViewItem(new[] { row.类别码, row.名称 }) { Tag = row });
            this._list.EndUpdate();
        }

        public void SetFontSize(int size)
        {
            this._list.Font = new System.Drawing.Font(this._list.Font.FontFamily, size);
            var handler = this.SetLayoutSkin;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void SetStaticLayoutSkin(object sender, EventArgs e)
        {
            this.RefreshDescription();
        }

        /// <summary>
        /// Asks the host to move the focus to the right-hand pane.
        /// </summary>
        public void RaiseSetSplitRight()
        {
            var handler = this.SetSplitRight;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
