/*
 * Maps string keys to DeInfo entries in one readonly dictionary.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 定额编码辅助类
    /// </summary>
    public class DeBmCodeHelper
    {
        private readonly Dictionary<string, DeInfo> _deInfos;
    }
}
