using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using System.Xml.Linq;


namespace RaldaZa.QD2013.工程概况.Common {
    /// <summary>
    /// zjhz数据管理类
    /// <para>手动管理zjhz中节点的操作</para>
    /// </summary>
    public class ProjectOverviewDataManager {
        /// <summary>
        /// Static and readonly, so it can only be assigned in its initializer or a static
        /// constructor.
        /// </summary>
        static readonly XElement defaultData;
    }
}
