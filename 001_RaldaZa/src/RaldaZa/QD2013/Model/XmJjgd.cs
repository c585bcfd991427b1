using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One parameter of a bill item (XmItem.Jjgd): the parameter's name and its value.
    /// </summary>
    [Serializable]
    public class XmJjgd
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        public string Xmmc { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public string Xmcs { get; set; }
    }

    /// <summary>
    /// The file-adjustment options chosen for the program (Element.MjzOptionJson).
    /// </summary>
    public class MjzOptionSetting
    {
        /// <summary>
        /// The road and tunnel matching mode chosen; MjzOption.RoadTunnelOption.TresbQueDingType
        /// means strict matching.
        /// </summary>
        public string RoadTunnelOptionQueDingType { get; set; }
    }
}
