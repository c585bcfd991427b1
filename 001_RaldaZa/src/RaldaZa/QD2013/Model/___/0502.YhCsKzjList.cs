using System;

namespace RaldaZa.QD2013.Model.控制价
{
    [Serializable]
    public class YhCsKzjList : ElementList<YhCsKzj>
    {
        #region YhCsKzjList
        /// <summary>
        /// This constructor leaves the owner unset; the other one hands the owner to the base list.
        /// </summary>
        public YhCsKzjList() { }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="owner">属主元素</param>
        public YhCsKzjList(object owner) : base(owner) { }

        #endregion
    }

}
