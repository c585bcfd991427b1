/*
 * Defines a typed settings store. Each Read method takes an ident, optionally a section, and a
 * default value; each Write method stores a typed value under an ident, optionally in a section.
 * It also lists sections and the idents of a section, and exposes the config name, its source path
 * and the underlying XElement.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置文件接口类
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// The two-argument overloads omit the section; which section they use is left to each
        /// implementation.
        /// </summary>
        bool ReadBool(string pSection, string pIdent, bool pDefault);
        bool ReadBool(string pIdent, bool pDefault);

        int ReadInt(string pSection, string pIdent, int pDefault);
        int ReadInt(string pIdent, int pDefault);

        double ReadDouble(string pSection, string pIdent, double pDefault);
        double ReadDouble(string pIdent, double pDefault);

        float ReadFloat(string pSection, string pIdent, float pDefault);
        float ReadFloat(string pIdent, float pDefault);

        /// <summary>
        /// DateTime reads and writes follow the same overload pattern as the numeric ones.
        /// </summary>
        DateTime ReadDateTime(string pSection, string pIdent, DateTime pDefault);
        DateTime ReadDateTime(string pIdent, DateTime pDefault);

        string ReadString(string pSection, string pIdent, string pDefault);
        string ReadString(string pIdent, string pDefault);
        /// <summary>
        /// Adds a pAttribute argument to the sectioned read.
        /// </summary>
        string ReadString(string pSection, string pIdent, string pDefault, string pAttribute);

        /// <summary>
        /// Returns a List, so callers get the section names in a form they can iterate or change.
        /// </summary>
        List<string> ReadSections();

        List<string> ReadIdentsOfSection(string pSection);

        void WriteBool(string pSection, string pIdent, bool pValue);
        /// <summary>
        /// In the section-less Write overloads for bool, double, float and DateTime the value
        /// parameter is named pDefault, but it is the value written.
        /// </summary>
        void WriteBool(string pIdent, bool pDefault);

        void WriteInt(string pSection, string pIdent, int pValue);
        void WriteInt(string pIdent, int pValue);

        void WriteDouble(string pSection, string pIdent, double pValue);
        void WriteDouble(string pIdent, double pDefault);

        void WriteFloat(string pSection, string pIdent, float pValue);
        void WriteFloat(string pIdent, float pDefault);

        void WriteDateTime(string pSection, string pIdent, DateTime pValue);
        void WriteDateTime(string pIdent, DateTime pDefault);

        void WriteString(string pSection, string pIdent, string pValue);
        void WriteString(string pIdent, string pValue);

        /// <summary>
        /// 配置名称
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 配置来源路径
        /// </summary>
        string ConfigPath { get; set; }

        /// <summary>
        /// 文档对象
        /// </summary>
        XElement XmlElement { get; }
    }
}
