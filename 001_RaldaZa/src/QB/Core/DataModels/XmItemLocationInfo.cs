using System;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 专用对项目分部分项进行定位的类，
    /// </summary>
    [Serializable]
    public partial class XmItemLocationInfo : LocationInfo
    {
        /// <summary>
        ///用来关联的项目分部分项
        /// </summary>
        private XmItem _zbXmItem;

        /// <summary>
        /// 选中的项目分部分项
        /// </summary>
        public XmItem ZbXmItem
        {
            get { return _zbXmItem; }
            set { _zbXmItem = value; }
        }

        public XmItemLocationInfo()
        {
        }

        /// <summary>
        /// The place of a measure item: its number (Position) and name (Path). OnlyLocation locates
        /// it without a bill item to correct (ZbXmItem stays null).
        /// </summary>
        public XmItemLocationInfo(ZjcsItem zjcsItem, XmItemLocationInfoMode mode)
        {
            this.Position = zjcsItem.XH;
            this.Path = zjcsItem.XMMC;
        }
    }
}
