/*
 * Holds one Element as an entry in the history kept by LocationStack, and passes locating on to
 * that element's own DoElementLocation.
 */
using RaldaZa.QD2013.Model;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013
{
    public class ElementLocation
    {
        private Element _Element;

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ElementLocation(Element element)
        {
            this._Element = element;
        }

        /// <summary>
        /// 元素
        /// </summary>
        public Element Element
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Element;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                this._Element = value;
            }
        }

        /// <summary>
        /// 定位
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void DoLocate()
        {
            // Locates whichever element is current, since the Element setter can swap it after
            // construction; a null element throws here.
            _Element.DoElementLocation();
        }
    }
}
