using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public partial class DeHs : Element
    {
        /// <summary>
        /// 所有指引关系 用于计算
        /// </summary>
        private ElementList<DePubHsLog> dePubHsLogs = new ElementList<DePubHsLog>();
        /// <summary>
        /// One shared instance, created when the type loads, with an empty dePubHsLogs list.
        /// </summary>
        static internal DeHs Shared = new DeHs();
    }
}
