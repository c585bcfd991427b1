/*
 * Reads one section of an INI file into a dictionary the caller supplies. It scans every line of
 * the file and tracks whether the current line lies inside the wanted section. A missing file
 * gives no values; when `isCreate` is true, an empty file is created first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RaldaZa.Utility
{
    /// <summary>
    /// INI 配置文件的读取：[节] 下的 键=值 行；以 ; 或 # 开头的行是注释
    /// </summary>
    public class ConfigurationINI
    {
        private readonly string _fileName;
        private readonly bool _isCreate;

        /// <param name="fileName">INI 文件</param>
        /// <param name="isCreate">文件不存在时是否建立空文件</param>
        public ConfigurationINI(string fileName, bool isCreate)
        {
            _fileName = fileName;
            _isCreate = isCreate;
        }

        /// <summary>
        /// 把 section 节下的全部 键=值 读入 values（同键覆盖）；文件或节不存在时 values 不变
        /// </summary>
        public void SectionsValues_Read(string section, ref Dictionary<string, string> values)
        {
            if (!File.Exists(_fileName))
            {
                if (_isCreate)
                {
                    string dir = Path.GetDirectoryName(_fileName);
                    if (!string.IsNullOrEmpty(dir))
                        Directory.CreateDirectory(dir);
                    // The file is written with the same system default encoding used for reading
                    // below. A file created here reads as empty, so `values` keeps its contents.
                    File.WriteAllText(_fileName, string.Empty, Encoding.Default);
                }
                return;
            }

            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(_fileName, Encoding.Default))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Every header resets `inSection`, so a section that appears twice is read
                    // both times, and a later duplicate key overwrites the earlier one. Names are
                    // trimmed and compared without regard to case, so "[ Main ]" matches "main".
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int index = line.IndexOf('=');
                // `index > 0` skips lines with no '=' and lines that start with '=' (an empty
                // key). The split is at the first '=', so "a=b=c" gives key "a" and value "b=c". A
                // ';' after the value stays part of the value.
                if (inSection && index > 0)
                    values[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
            }
        }
    }
}
