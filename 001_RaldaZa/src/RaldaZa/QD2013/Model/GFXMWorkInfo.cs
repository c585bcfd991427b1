using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 规费项目 work data of a store info: the properties (such as JGLX, 结构类型) its fee items
    /// are worked out with.
    /// </summary>
    [Serializable]
    public class GFXMWorkInfo
    {
        private GcPropList _propItems;

        /// <summary>
        /// Made on first read (a GcPropList carries a GFXMWorkInfo itself).
        /// </summary>
        public GcPropList PropItems
        {
            get { return _propItems ?? (_propItems = new GcPropList()); }
            set { _propItems = value; }
        }
    }
}
