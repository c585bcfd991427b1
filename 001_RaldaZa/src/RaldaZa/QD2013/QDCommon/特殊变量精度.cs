/*
 * Serializable record of a name, a variable name and a digit count.
 */
using RaldaZa.Framework.Core.Security;
using System;
using RaldaZa.QD2013.Model.Configs;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 特殊变量小数位数
    /// </summary>
    [Serializable]
    public class 特殊变量精度
    {
        private string _name;
        private string _varName;
        /// <summary>
        /// An int field, so it reads 0 until set.
        /// </summary>
        private int _digits;
    }
}
