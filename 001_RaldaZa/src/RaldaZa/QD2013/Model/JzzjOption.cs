/*
 * Holds the on/off switches and one formula text that decide which columns are shown and which
 * items are offered as control prices; Load reads them from an XML element. Load fills only the
 * first group of properties; Bm, Dj, Mc and the others below it are set by callers and start
 * false, with XzCheckNodeIds null.
 */
using System;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 整体模板中读取支持每个指标类型时的显示开关
    /// </summary>
    [Serializable]
    public class JzzjOption
    {
        private string _kzjDjPcl;

        public JzzjOption()
        {
        }

        /// <summary>A new option with every choice off.</summary>
        public static JzzjOption New()
        {
            // Same as the constructor: every bool is false, XzCheckNodeIds is null and KzjDjPcl
            // reads as {L_DD}.
            return new JzzjOption();
        }

        /// <summary>
        /// 是否显示 编码
        /// </summary>
        public bool CheckBH { get; set; }
        /// <summary>
        /// 是否显示 单价名称
        /// </summary>
        public bool CheckMC { get; set; }
        /// <summary>
        /// 是否显示 单位
        /// </summary>
        public bool CheckDW { get; set; }
        /// <summary>
        /// 是否显示 工程量
        /// </summary>
        public bool CheckXMTZ { get; set; }
        /// <summary>
        /// 是否显示 定价
        /// </summary>
        public bool CheckDJ { get; set; }
        /// <summary>
        /// 是否显示 控制价定价
        /// </summary>
        public bool CheckKzjDj { get; set; }

        /// <summary>
        /// 单价算式中引入 循环及物参数
        /// </summary>
        public string KzjDjPcl
        {
            get
            {
                // Null or empty text is replaced by {L_DD} and stored, so the getter never returns
                // empty; setting null or "" gives {L_DD} on the next read.
                if (string.IsNullOrEmpty(_kzjDjPcl))
                {
                    _kzjDjPcl = "{L_DD}";
                }
                return _kzjDjPcl;
            }
            set { _kzjDjPcl = value; }
        }

        /// <summary>
        /// 强力区分农文 qlqfnw
        /// </summary>
        public bool IsAllQd { get; set; }

        /// <summary>
        /// 暂估价数量为0的项目不做为控制价提供
        /// </summary>
        public bool FilterKZJSLZero { get; set; }

        /// <summary>
        /// 暂估定价为0的项目不做为控制价提供
        /// </summary>
        public bool FilterKZJDJZero { get; set; }

        /// <summary>
        /// 定额项目中基本预备费工料价用于输出到单位工程多一行
        /// </summary>
        public bool DwXCsBcy { get; set; }


        /// <summary>
        /// Each child is read with GetChildValue and a second argument: ShowKZJDJ and
        /// FilterKZJDJZero get true, the other switches get false, and KZJPCL gets {L_DD}.
        /// </summary>
        public static JzzjOption Load(XElement xElement)
        {
            var ret = new JzzjOption();

            var node = xElement.GetChildValue("ShowBh", false);
            // Each value goes through Convert.ToBoolean, and every switch of this group is
            // assigned here rather than left from the constructor.
            ret.CheckBH = Convert.ToBoolean(node);

            ret.CheckMC = Convert.ToBoolean(xElement.GetChildValue("ShowMC", false));
            ret.CheckDW = Convert.ToBoolean(xElement.GetChildValue("ShowDW", false));
            ret.CheckXMTZ = Convert.ToBoolean(xElement.GetChildValue("ShowXmTZ", false));
            ret.CheckDJ = Convert.ToBoolean(xElement.GetChildValue("ShowDJ", false));

            ret.CheckKzjDj = Convert.ToBoolean(xElement.GetChildValue("ShowKZJDJ", true));
            // An empty KZJPCL value still reads back as {L_DD} through the getter.
            ret.KzjDjPcl = xElement.GetChildValue("KZJPCL", "{L_DD}");

            ret.IsAllQd = Convert.ToBoolean(xElement.GetChildValue("IsAllQdNw", false));
            ret.FilterKZJSLZero = Convert.ToBoolean(xElement.GetChildValue("FilterKZJSLZero", false));
            ret.FilterKZJDJZero = Convert.ToBoolean(xElement.GetChildValue("FilterKZJDJZero", true));
            ret.DwXCsBcy = Convert.ToBoolean(xElement.GetChildValue("DwXCsBcy", false));
            return ret;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public bool Bm { get; set; }
        public bool Dj { get; set; }
        public bool Dw { get; set; }
        public bool DwgcXTzzjbcy { get; set; }
        public bool IsChooseAllQd { get; set; }
        public bool IsEnableHistory { get; set; }
        public bool IsTransFrom24TbProj { get; set; }
        public bool LdZjDJValueIsZeroFiltItem { get; set; }
        public bool LdZjSLValueIsZeroFiltItem { get; set; }
        public bool Mc { get; set; }
        public bool Tz { get; set; }
        /// <summary>
        /// Null until a caller assigns a list; neither the constructor nor Load sets it.
        /// </summary>
        public System.Collections.Generic.List<string> XzCheckNodeIds { get; set; }
    }
}
