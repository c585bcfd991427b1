using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    /// <summary>
    /// Typed list of CLDJ elements; T needs a parameterless constructor.
    /// </summary>
    [Serializable]
    public class CLDJLst<T> : ElementList<T> where T : CLDJ, new()
    {
        /// <summary>
        /// (构造函数)
        /// </summary>
        public CLDJLst() { }

        /// <summary>
        /// (构造函数)
        /// </summary>
        /// <param name="owner">属主元素</param>
        public CLDJLst(object owner) : base(owner) { }
    }

}
