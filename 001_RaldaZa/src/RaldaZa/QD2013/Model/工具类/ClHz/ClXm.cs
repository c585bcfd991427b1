using System;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总中材料所属的清单项目
    /// </summary>
    [Serializable]
    public class ClXm
    {
        /// <summary> 清单项目 </summary>
        public XmItem QdItem { get; set; }

        /// <summary> 材料在该清单下汇总的工程量 </summary>
        public double ClXmHzGcl { get; set; }
    }

    /// <summary>
    /// 清单的材料信息页
    /// </summary>
    [Serializable]
    public class PageItem
    {
        /// <summary> 按特征调整后的工程量 </summary>
        public double GCLTZ { get; set; }
    }

    /// <summary>
    /// 材料汇总的配置
    /// </summary>
    public class ClHeperConfigInfo
    {
        /// <summary> 是否按汇总系数折算消耗量 </summary>
        public bool IsConvertHz { get; set; }

        /// <summary> 汇总系数 </summary>
        public double HzXs { get; set; } = 1;
    }

    /// <summary>
    /// 程序主体提供的共用设置
    /// </summary>
    public static class CxMain
    {
        private static readonly ClHeperConfigInfo _clHeperConfigInfo = new ClHeperConfigInfo();

        /// <summary> 材料汇总的配置 </summary>
        public static ClHeperConfigInfo ClHeperConfigInfo
        {
            get { return _clHeperConfigInfo; }
        }
    }
}
