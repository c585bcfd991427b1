using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    /// <summary>
    /// 定位单元格时，可能涉及到的额外校正条件。
    /// </summary>
    public class LocateCorrect
    {
        /// <summary>
        /// 定位参数
        /// </summary>
        public Dictionary<string, string> LocateParam;
        /// <summary>
        /// 校正参数
        /// </summary>
        public Dictionary<string, string> CorrectParam;

        /// <summary>
        /// The correction as text: each 校正参数 as key=value, joined by ';' (none: empty).
        /// </summary>
        public string ExportToCorrectString()
        {
            if (CorrectParam == null)
                return "";
            return string.Join(";", System.Linq.Enumerable.Select(CorrectParam, p => p.Key + "=" + p.Value));
        }


    }
}
