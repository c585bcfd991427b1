/*
 * DocumentError subtype holding the current TemplateInfoItem and a drive string alongside it.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013.TemplateCenter;
    using Component;
    using System.Windows.Forms;

    public class TemplatesError : DocumentError
    {
        private TemplateInfoItem currentItem;
        private string currentDrive;
    }
}
