using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDLock.Zbqd
{
    /// <summary>
    /// Shows the lock's licences as a tree: each licence (name and lock number) with its state, its
    /// creation date, use and customer kind and licence version.
    /// </summary>
    public class ClientLicenseExpTreeForm : Form
    {
        private readonly TreeView tvIdents;

        public ClientLicenseExpTreeForm(List<IdentCheck> idents)
        {
            this.Text = "授权到期信息";
            this.ClientSize = new Size(420, 360);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.tvIdents = new TreeView();
            this.tvIdents.Dock = DockStyle.Fill;
            this.Controls.Add(this.tvIdents);
            if (idents.Count == 0)
            {
                this.tvIdents.Nodes.Add("没有授权信息");
                return;
            }
            foreach (IdentCheck check in idents)
            {
                TreeNode node = this.tvIdents.Nodes.Add(check.Ident.Mc + " (" + check.Ident.LockNo + ") " + check.StateText);
                node.Nodes.Add("创建日期: " + check.Ident.CreateDt);
                node.Nodes.Add("使用类型: " + check.Ident.UseKind);
                node.Nodes.Add("客户类型: " + check.Ident.CustomerType);
                node.Nodes.Add("授权版本: " + check.Ident.LicVer);
            }
            this.tvIdents.ExpandAll();
        }
    }
}
