using System;

namespace RaldaZa.Framework.Core.Inifile
{
    public static class IniFileExpansion
    {
        /// <summary>
        /// 扩展，可以更加方便的转换数据到
        /// </summary>
        public static T ReadValueAs<T>(this IIniFile inifile, string Section, string Ident, T Default)
        {
            // Default travels as text through ToString and back through ChangeType, both using the
            // current culture. A null Default throws before the read.
            string str = inifile.ReadString(Section, Ident, Default.ToString());

            // A stored value that cannot convert throws here, unlike ReadInteger, ReadBool and
            // ReadDateTime, which fall back to Default.
            return (T)Convert.ChangeType(str, typeof(T));
        }

        /// <summary>
        /// 扩展 2014
        /// </summary>
        public static bool WriteValueAs<T>(this IIniFile inifile, string Section, string Ident, T Value)
        {
            return inifile.WriteString(Section, Ident, Value.ToString());
        }

        #region 取代IniFile里的内容

        /// <summary>
        /// 读取Int类型
        /// </summary>
        /// <param name="inifile"></param>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        /// <param name="Default"></param>
        /// <returns></returns>
        public static int ReadInteger(this IIniFile inifile, string Section, string Ident, int Default)
        {
            int _RetValue;
            try
            {
                // A missing key reads as "", which fails to convert. "12" gives 12, while "",
                // "12.5" or "3000000000" (overflow) give Default.
                _RetValue = (int)Convert.ChangeType(inifile.ReadString(Section, Ident, ""), typeof(int));
            }
            catch
            {
                _RetValue = Default;
            }
            return _RetValue;
        }

        /// <summary>
        /// 写入Int
        /// </summary>
        /// <param name="inifile"></param>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        /// <param name="Value"></param>
        public static void WriteInteger(this IIniFile inifile, string Section, string Ident, int Value)
        {
            inifile.WriteString(Section, Ident, Value.ToString());
        }

        /// <summary>
        /// 读取Bool类型
        /// </summary>
        /// <param name="inifile"></param>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        /// <param name="Default"></param>
        /// <returns></returns>
        public static bool ReadBool(this IIniFile inifile, string Section, string Ident, bool Default)
        {
            bool bRtn;
            try
            {
                // Only "True" or "False" parse, in any case and with surrounding spaces trimmed;
                // "1" or "yes" give Default.
                bRtn = (bool)Convert.ChangeType(inifile.ReadString(Section, Ident, ""), typeof(bool));
            }
            catch (Exception)
            {
                bRtn = Default;
            }
            return bRtn;
        }

        /// <summary>
        /// 写入Bool
        /// </summary>
        /// <param name="inifile"></param>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        /// <param name="Value"></param>
        public static void WriteBool(this IIniFile inifile, string Section, string Ident, bool Value)
        {
            // Writes "True" or "False", which ReadBool reads back.
            inifile.WriteString(Section, Ident, Value.ToString());
        }

        /// <summary>
        /// 读取DateTime类型
        /// </summary>
        /// <param name="inifile"></param>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        /// <param name="Default"></param>
        /// <returns></returns>
        public static DateTime ReadDateTime(this IIniFile inifile, string Section, string Ident, DateTime Default)
        {
            DateTime bRtn;
            try
            {
                // Parsing uses the current culture, so a file written under another date format
                // falls back to Default.
                bRtn = (DateTime)Convert.ChangeType(inifile.ReadString(Section, Ident, ""), typeof(DateTime));
            }
            catch (Exception)
            {
                bRtn = Default;
            }
            return bRtn;
        }

        /// <summary>
        /// 写入DateTime
        /// </summary>
        /// <param name="inifile"></param>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        /// <param name="Value"></param>
        public static void WriteDateTime(this IIniFile inifile, string Section, string Ident, DateTime Value)
        {
            // ToString writes the current culture's short date and long time and drops fractions
            // of a second.
            inifile.WriteString(Section, Ident, Value.ToString());
        }


        #endregion

    }
}
