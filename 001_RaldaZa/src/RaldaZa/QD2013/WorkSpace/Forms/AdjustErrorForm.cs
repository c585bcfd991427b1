using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness.自动调价;
using DevExpress.XtraGrid.Views.Base;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class AdjustErrorForm : Form
    {
        private AdjustErrorForm()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        /// <summary>
        /// Items with SftoDeal go to the material tab (first page, gridControl1) and the rest go to
        /// the list-price tab. For example, 3 and 5 items give the titles "材料价(3)" and "清单价(5)".
        /// </summary>
        public AdjustErrorForm(List<VMAdjustObject> itemList)
            : this()
        {
            int count1 = itemList.Where(x => x.SftoDeal).Count();
            int count2 = itemList.Where(x => !x.SftoDeal).Count();
            this.tabControl1.TabPages[0].Text = string.Format("材料价({0})", count1);
            this.tabControl1.TabPages[1].Text = string.Format("清单价({0})", count2);
            // ToArray fixes each grid's rows at construction time. Later changes to itemList do
            // not move items between the tabs.
            this.gridControl2.DataSource = itemList.Where(x => !x.SftoDeal).ToArray();
            this.gridControl1.DataSource = itemList.Where(x => x.SftoDeal).ToArray();
        }

        /// <summary>
        /// 直接友好的提示
        /// </summary>
        /// <param name="errorMsg"></param>
        public AdjustErrorForm(string errorMsg)
            : this()
        {
            this.label1.Text = errorMsg;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {

        }


    
    }
}
