/*
 * Wraps one XmItem for binding. Although the class derives from BindableBase, replacing XmItem
 * through its setter raises no property-change notification.
 */
using System;
using QB.Model;
using QB.Fx;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 清单项数据模型
    /// </summary>
    [Serializable]
    public class XmItemDataModel : BindableBase
    {
        private XmItem _xmItem;

        public XmItemDataModel(XmItem xmItem)
        {
            _xmItem = xmItem;
        }

        /// <summary>
        /// 清单项
        /// </summary>
        public XmItem XmItem
        {
            get { return _xmItem; }
            set { _xmItem = value; }
        }
    }
}
