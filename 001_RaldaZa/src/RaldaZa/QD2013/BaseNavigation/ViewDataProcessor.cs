/*
 * Names one way of handling selected data; the name is fixed at construction and read-only
 * afterwards.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 导航视图中处理所选数据的一种方式（按名称区分）
    /// </summary>
    public class ViewDataProcessor
    {
        public ViewDataProcessor(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
