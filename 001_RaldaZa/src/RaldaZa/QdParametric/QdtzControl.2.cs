/*
 * Shows the feature text of the current pair's target bill item and that item's feature list in
 * two read-only boxes, and opens the first in a separate viewer on Enter. All data comes from
 * Manager, so OnQdtzChanged does nothing until Manager and its current pair are set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace RaldaZa.QdParametric
{
    internal partial class QdtzControl : UserControl
    {
        public QdtzControl()
        {
            InitializeComponent();
        }


        #region 属性、字段及构造函数

        public event AfterQdtzAnalysedEventHandler AfterQdtzAnalysed;
        public QdParamManager Manager { get; set; }

        private string Qdbh { get; set; }
        private string Qdybh { get; set; }
        private string QdTz { get; set; }


        private string _SrcTzs;
        private string _DesTzs;


        #endregion


        #region 公共方法

        public void OnQdtzChanged()
        {
            if (this.Manager == null || this.Manager.CurrentQdPair == null)
                return;

            // An empty or missing code clears both boxes, even when the item has features.
            if (string.IsNullOrEmpty(this.Manager.CurrentQdPair.TargetQd.Tzjbr_Code))
            {
                this.txtQdTz.Text = "";
                this.txtDeTz.Text = "";
                return;
            }
            else
            {
                var q = this.Manager.CurrentQdPair.TargetQd;
                this.txtQdTz.Text = q.Tzjbr_Code;

                // Each feature becomes Name:CodeName, joined with a full-width semicolon. For
                // example, features (A, 1) and (B, 2) give A:1；B:2, and no features shows 无.
                var f = q.Features == null || q.Features.Count == 0 ? "" :
                    string.Join("；", q.Features.Select(x => $"{x.Name}:{x.CodeName}"));
                this.txtDeTz.Text = string.IsNullOrEmpty(f) ? "无" : f;
            }
        }

        #endregion



        #region 事件

        #region 公有事件
        private void txtOriTz_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return, so only Enter opens the viewer. The box is
            // read-only but still receives key presses.
            if (e.KeyChar == 13)
            {
                FrmViewText txtdia = new FrmViewText("原清单项特征");
                // § marks line breaks in the stored text. Select(0, 0) leaves the caret at the
                // start with nothing selected, and Show is not modal, so each Enter opens another
                // window.
                txtdia.txt.Text = txtQdTz.Text.Replace("§", Environment.NewLine);
                txtdia.txt.Select(0, 0);
                txtdia.Show();
            }
        }
        #endregion

        #region 消息触发方法

        private void OnAfterQdtzAnalysed(AfterQdtzAnalysedEventArgs e)
        {
            if (this.AfterQdtzAnalysed != null)
                this.AfterQdtzAnalysed(this, e);
        }

        private void RefreshView()
        {
        }

        #endregion

        #endregion
    }
}
