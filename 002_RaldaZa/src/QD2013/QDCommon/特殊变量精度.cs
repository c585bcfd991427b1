using System;
using RaldaZa.UIControl;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 特殊变量精度设置
    /// </summary>
    [Serializable]
    public class 特殊变量精度
    {
        /// <summary>
        /// 专业名称
        /// </summary>
        private string _specialName;
        /// <summary>
        /// 规则名称
        /// </summary>
        private string _guizeName;
        /// <summary>
        /// 精度值
        /// </summary>
        private int _jingdu = 2;
        /// <summary>
        /// 精度设置反序列化集合
        /// </summary>
        private static 特殊变量精度 _settingConfig = null;
    }
}
