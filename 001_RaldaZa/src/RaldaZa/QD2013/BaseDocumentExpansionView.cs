namespace RaldaZa.QD2013
{
    /// <summary>
    /// 文档续加窗体.主要顶文本编辑指引.具有文档工作区行为的显示
    /// </summary>
    public class BaseDocumentExpansionView : BaseExpansionView
    {
    }
}
