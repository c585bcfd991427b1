using RaldaZa.UIControl;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 换算窗体的定额页: the page (tab id) a conversion dialog keeps the ration lines it pages through under, and the
    /// tree that shows them (none when the dialog shows them nowhere).
    /// </summary>
    public class PageInfo
    {
        public string tabId;

        public cxTreeList treeList;
    }
}
