/*
 * Lets shared code reach a page's comparison TreeList through its controller.
 */
using DevExpress.XtraTreeList;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Base
{
    /// <summary>
    /// 费用项调整的一个页签（清单、定额、措施费、其他费）的控制者，交出本页签的对比树。
    /// </summary>
    public interface IController
    {
        TreeList GetTreeList();
    }
}
