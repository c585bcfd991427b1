using System;

namespace RaldaZa.Framework.Core.Inifile
{
    /// <summary>
    /// ini 接口 
    /// Ident 标识符
    /// Value 值
    /// Section 节
    /// </summary>
    public class IniFile : IIniFile
    {

        /// <summary>
        /// The backend is chosen once in the constructor, and every member forwards to it.
        /// </summary>
        private readonly IIniFile _iniFile;

        /// <summary>
        /// sqlite不支持
        /// </summary>
        public bool IsWindows
        {
            // True only for the Windows INI backend.
            get { return _iniFile is IniFileAtWindows; }
        }

        /// <summary>
        /// 支持创建windows ini文件，以及创建sqlite数据作为配置文件
        /// 创建的是sqlite文件，后缀是.cxr
        /// </summary>
        /// <param name="fileName"></param>
        public IniFile(string fileName)
        {
            // EndsWith here is case-sensitive: "a.cxr" opens SQLite, while "a.CXR" or "a.ini" open
            // a Windows INI file.
            if (fileName.EndsWith(".cxr"))
            {
                _iniFile = new IniFileAtSqlite(fileName);
            }
            else
            {
                _iniFile = new IniFileAtWindows(fileName);
            }
        }

        /// <summary>
        /// 删除一个节点的数据
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        public void DeleteKey(string Section, string Ident)
        {
            _iniFile.DeleteKey(Section, Ident);
        }

        /// <summary>
        /// 清空一个文件节点下所有的数据。
        /// </summary>
        /// <param name="Section"></param>
        public void EraseSection(string Section)
        {
            _iniFile.EraseSection(Section);
        }

        /// <summary>
        /// 读取某节点下的所有值（名称/值）
        /// 返回节点所有值得集合，集合的每一项将会返回一个“名称=值” ，你可以通过Split方法进行分开
        /// </summary>
        /// <param name="Section"></param>
        /// <returns></returns>
        public string[] ReadSection(string Section)
        {
            // Each entry is "name=value". A value that itself contains '=' splits into more than
            // two parts with a plain Split.
            return _iniFile.ReadSection(Section);
        }

        /// <summary>
        /// 返回文件 节点的名称
        /// </summary>
        /// <returns></returns>
        public string[] ReadSections()
        {
            return _iniFile.ReadSections();
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        /// <param name="Default"></param>
        /// <returns></returns>
        public string ReadString(string Section, string Ident, string Default)
        {
            return _iniFile.ReadString(Section, Ident, Default);
        }

        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Ident"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public bool WriteString(string Section, string Ident, string Value)
        {
            return _iniFile.WriteString(Section, Ident, Value);
        }

    }
}
