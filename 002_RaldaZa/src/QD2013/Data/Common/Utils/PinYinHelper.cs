/*
 * Holds three static read-only tables: grouped strings, integer codes and names.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 汉字转拼音类
    /// </summary>
    public class PinYinHelper
    {
        private static readonly string[][] _pinYinGroups;

        private static readonly int[] _codeValues;

        private static readonly string[] _pinYinNames;
    }
}
