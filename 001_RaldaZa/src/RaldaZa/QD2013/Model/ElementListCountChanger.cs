/*
 * Reports whether an element list has changed size since the last check, and also counts it as
 * changed when the entity cache says the list's count changer is another object.
 */
using DevExpress.XtraVerticalGrid.Rows;

namespace RaldaZa.QD2013.Model
{
    public class ElementListCountChanger:ICountChanger
    {
        public ElementListCountChanger(IElementList elementList)
        {
            this._elementList = elementList;
        }

        private readonly IElementList _elementList;
        private int _count;
        public virtual int CountList(IElementList elementList)
        {
            return elementList.Count;
        }

        /// <summary>
        /// 检查集合成员数量是否被改变。
        /// 即使检查的对象是同一个，
        /// 但是如果已重置缓存则视为不同对象。
        /// </summary>
        /// <returns></returns>
        public bool HasChanged()
        {
            int nowCount = CountList(_elementList);
            bool has = _count != nowCount || EntityCache.Instance.IsElementListCountChanger(_elementList, v => v.CountChanger != this);
            // The count is stored after every check, so each change is reported once; the first
            // check reports a change unless the list is empty and the cache test is false.
            _count = nowCount;
            return has; 
        }
    }

}
