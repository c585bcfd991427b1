namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分部专有的元素取值、设值（GcCatalog.GetCxJsInfo），先于基本规则
    /// </summary>
    public interface ICatalogCxJsInfo
    {
        /// <summary>元素 element 的字段 fieldName 的值</summary>
        object GetData(Document document, RationSuit rationSuit, Element element, string fieldName);

        /// <summary>设置元素 element 的字段 fieldName；已处理时为真</summary>
        bool SetData(Document document, RationSuit rationSuit, Element element, string fieldName, object value);
    }
}
