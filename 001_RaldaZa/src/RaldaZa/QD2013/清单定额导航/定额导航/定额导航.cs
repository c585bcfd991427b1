/*
 * An expansion whose GenerateControl returns a shown, fill-docked GclRationNavigationForm; it
 * keeps the base GetName.
 */
namespace RaldaZa.QD2013.清单定额导航.定额导航
{
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;

    public class 定额导航 : XmViewExpansion
    {
        public override Control GenerateControl()
        {
            GclRationNavigationForm form = new GclRationNavigationForm();
            form.Dock = DockStyle.Fill;
            form.Show();
            return form;
        }
    }
}
