namespace RaldaZa.QD2013.Base
{
    /// <summary>
    /// 嵌入文档视图中的位置：工作区按它找到能定位的扩展视图（BaseExpansionView.MatchViewLocation）
    /// 并定位过去（GoTo）。
    /// </summary>
    public class ViewLocation
    {
    }
}
