/*
 * Shows a message in one of three layouts. The first lists unhandled items, with a link that opens
 * a path. The second is a plain message. The third puts the last line in lbJE above the rest. OK
 * and Ignore close the form with that DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class MessageBoxForm : Form
    {
        /// <summary>
        /// Path opened by the link; only the list constructor sets it.
        /// </summary>
        private readonly string _openPath;
        private MessageBoxForm()
        {
            InitializeComponent();
        }

        public MessageBoxForm(IList<string> msg, string locatePath)
            : this()
        {
            _openPath = locatePath;
            lbHint.Text =
                @"未处理的项
" + string.Join(",", msg) + @"。  
（在进行自动调价时修改配合比时出现的问题，如修改后有BUG请反馈软件技术人员）";
            // The link is shown only when a path was given.
            lklbOpen.Visible = !string.IsNullOrWhiteSpace(_openPath);
        }

        public MessageBoxForm(string msg)
            : this()
        {
            lbHint.Text = msg;
            // With Ignore hidden, OK is the only way out.
            btnIgnore.Visible = false;
        }

        /// <summary>
        /// 打开文本出错的表格
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="btnOkText"></param>
        public MessageBoxForm(string msg, string btnOkText)
            : this()
        {
            btnOK.Text = btnOkText;
            // Each '\r' and '\n' splits separately, so "a\r\nb" gives "a", "", "b". lbJE shows
            // "b", and lbHint shows "a" followed by a blank line. Text ending in a newline leaves
            // lbJE blank.
            var itemlist = msg.Split(new char[] { '\r', '\n' });
            lbJE.Text = itemlist.Last();
            lbHint.Text = string.Join(Environment.NewLine, itemlist.Take(itemlist.Count() - 1));
            lklbOpen.Visible = false;
            btnIgnore.Visible = false;

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            // Only this layout reflows on resize. lbHint sits 8 px below lbJE and 4 px to its
            // right, and fills the height minus 55 px.
            this.SizeChanged += new EventHandler(this.MessageBoxForm_SizeChanged);
        }

        private void lklbOpen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start hands the path to the shell, which opens a folder or opens a file with
            // its default program.
            Process.Start(_openPath);
        }

        /// <summary>
        /// 多余的文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MessageBoxForm_SizeChanged(object sender, EventArgs e)
        {
            this.lbHint.Location = new Point(lbJE.Location.X + 4, lbJE.Location.Y + lbJE.Size.Height + 8);
            this.lbHint.Size = new Size(lbHint.Size.Width, this.Size.Height - lbHint.Location.Y - 55);
        }

        private void btnIgnore_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
