using RaldaZa.QD2013.QDCommon;
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 元素添加快照
    /// </summary>
    [Serializable]
    public class ElementAddMemento : ElementMemento
    {
        /// <summary>
        /// 索引
        /// </summary>
        private int _Index;
        /// <summary>
        /// 备忘录信息
        /// </summary>
        private object _storeInfo;
        /// <summary>
        /// Private shared instance created when the type loads, with the index starting at 0 and
        /// the stored info null.
        /// </summary>
        static private ElementAddMemento _Instance = new ElementAddMemento();
    }
}
