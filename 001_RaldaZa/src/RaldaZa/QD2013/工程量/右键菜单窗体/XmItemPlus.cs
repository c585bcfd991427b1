/*
 * Holds one XmItem together with the string values, template item and province that the wizard
 * form's tree nodes and list rows carry as their Tag.
 */
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public class XmItemPlus
    {
        public XmItem XmItem { get; set; }
        public string LB { get; set; }
        public string Ration { get; set; }
        public string MBMC { get; set; }
        public TemplateInfoItem MB { get; set; }
        public string MBID { get; set; }
        public string Province { get; set; }
    }
}
