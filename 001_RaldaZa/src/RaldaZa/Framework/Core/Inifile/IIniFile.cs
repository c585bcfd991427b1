namespace RaldaZa.Framework.Core.Inifile
{
    /// <summary>
    /// ini 接口: sections of identifiers with string values, kept in a Windows ini file or a
    /// SQLite file.
    /// </summary>
    public interface IIniFile
    {
        void DeleteKey(string Section, string Ident);

        void EraseSection(string Section);

        string[] ReadSection(string Section);

        string[] ReadSections();

        string ReadString(string Section, string Ident, string Default);

        bool WriteString(string Section, string Ident, string Value);
    }
}
