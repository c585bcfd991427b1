/*
 * Number converter holding three string tables, digit names, unit names and section names, plus a
 * static instance.
 */
namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 数字转换类
    /// </summary>
    public class NumberConventer
    {
        private string[] _digitNames;
        private string[] _unitNames;
        private string[] _sectionNames;
        internal static NumberConventer _instance;
    }
}
