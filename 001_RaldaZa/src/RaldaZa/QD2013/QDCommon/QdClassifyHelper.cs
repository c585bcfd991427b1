/*
 * Tells whether a code or a project name appears in one of two lists, read from a prompt file in
 * useConfig beside the executing assembly on the first call to either method.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 使用方法：
    /// 1.首先修改 useConfig 下的提示配置文件 用于配置 常见 市政工程
    /// 2.在 清单  e_ybm 这个 列上 调用这里的方法
    /// </summary>
    public static class QdClassifyHelper
    {
        private static bool _load;

        private static void LoadConfig()
        {
            // _load is set before reading, so a missing or unreadable file is never retried and
            // both lists stay empty for the process.
            _load = true;
            _bmList = new List<string>();
            _mcList = new List<string>();
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "useConfig", "Prompt_通过工程名称判断属于市政还是房建工程_By_Sam.xml");
            if (File.Exists(path))
            {
                try
                {
                    var ele = XDocument.Load(path).Element("提示内容");
                    if (ele != null)
                    {
                        XElement element = ele.Element("编码");
                        if (element!=null)
                        {
                            // Both elements hold comma-separated values that are trimmed. An empty
                            // element yields one empty entry, and because every string contains
                            // the empty string, IsCsXmByMc then returns true for any non-blank
                            // name.
                            _bmList = element.Value.Split(new char[] { ',' }).Select(p => p.Trim()).ToList(); ;
                        }
                        element = ele.Element("中文名称");
                        if (element != null)
                        {
                            _mcList = element.Value.Split(new char[] { ',' }).Select(p => p.Trim()).ToList(); ;
                        }
                    }
                }
                catch(System.Exception ex)
                {
                    // Errors are shown to the user and traced, and the lists keep whatever was
                    // read before the failure.
                    MessageBox.Show(ex.Message);
                    Trace.WriteLine(ex.ToString());
                }
            }
        }

        private static List<string> _bmList;
        /// <summary>
        /// 市政工程名称
        /// </summary>
        private static List<string> _mcList;

        public static bool IsCsXmByBm(string ybm)
        {
            if (ybm == null) return false;
            if (!_load)
                LoadConfig();

            // An exact, case-sensitive match of the whole code; a null code returns false before
            // any load.
            return _bmList.Contains(ybm);
        }

        public static bool IsCsXmByMc(string mc)
        {
            if (string.IsNullOrWhiteSpace(mc)) return false;
            if(!_load)
                LoadConfig();

            // A name matches when it contains any configured name as a substring.
            return _mcList.Any(p => mc.Contains(p));
        }
    }
}
