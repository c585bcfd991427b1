/*
 * WinForms form whose only field of its own is the component container.
 */
namespace RaldaZa.QD2013.RationHS.HS
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class DeHsHz : Form
    {
        private IContainer components;
    }
}
