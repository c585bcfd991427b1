using DevExpress.XtraTreeList.Nodes;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 界面行为类
    /// </summary>
    public class ActionExt
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="e"></param>
        public ActionExt(XElement e)
        {

        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Catption { get; set; }
        /// <summary>
        /// 菜单项Tag
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// 显示状态，默认true
        /// </summary>
        public bool Visible { get; set; }
        /// <summary>
        /// 显示条件表达式
        /// </summary>
        public string Condition { get; set; }


    }
}
