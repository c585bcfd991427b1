/*
 * Adapts one element to the finder interface, so the analysis reads named values from that element
 * alone rather than from a wider tree.
 */
namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 资源集合叶子节点定义
    /// </summary>
    public class AnalzeElementFinder<TElement> : AnalzeFinder where TElement : Element
    {
        private TElement _element;

        /// <summary>
        /// 元素
        /// </summary>
        public TElement Element
        {
            get { return _element; }
            set { _element = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="element"></param>
        public AnalzeElementFinder(TElement element)
        {
            Element = element;
        }

        /// <summary>
        /// 根据类型/编号来获得分析项目
        /// </summary>
        /// <param name="name"></param>        
        /// <returns></returns>
        public override bool GetValue(string name, ref object value, bool iszb = false)
        {
            // Passes straight to the element's own GetValue and ignores iszb; throws if Element is
            // null.
            return Element.GetValue(name, ref value);
        }
    }
}
