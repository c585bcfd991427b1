/*
 * Contract for a sectioned key-value configuration backed by XML and exposed as an XElement. Each
 * typed read takes a fallback default of its own type. Reads and writes come in pairs, one
 * addressed by section and ident and one by ident alone. The sections, and the idents within a
 * section, can be listed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public interface IConfig
    {
        /// <summary>
        /// 读取bool值
        /// </summary>
        bool ReadBool(string pSection, string pIdent, bool pDefault);

        /// <summary>
        /// Ident-only overload; which section it reads is left to the implementer, and the same
        /// holds for each ident-only read and write below.
        /// </summary>
        bool ReadBool(string pIdent, bool pDefault);

        /// <summary>
        /// 读取int值
        /// </summary>
        int ReadInt(string pSection, string pIdent, int pDefault);

        int ReadInt(string pIdent, int pDefault);

        /// <summary>
        /// 读取double值
        /// </summary>
        double ReadDouble(string pSection, string pIdent, double pDefault);

        double ReadDouble(string pIdent, double pDefault);

        /// <summary>
        /// 读取float值
        /// </summary>
        float ReadFloat(string pSection, string pIdent, float pDefault);

        float ReadFloat(string pIdent, float pDefault);

        /// <summary>
        /// 读取DateTime值
        /// </summary>
        DateTime ReadDateTime(string pSection, string pIdent, DateTime pDefault);

        DateTime ReadDateTime(string pIdent, DateTime pDefault);

        /// <summary>
        /// 读取string值
        /// </summary>
        string ReadString(string pSection, string pIdent, string pDefault);

        string ReadString(string pIdent, string pDefault);

        /// <summary>
        /// Takes a pAttribute argument in addition to section, ident and default.
        /// </summary>
        string ReadString(string pSection, string pIdent, string pDefault, string pAttribute);

        /// <summary>
        /// 读取配置中的所有的Section值
        /// </summary>
        List<string> ReadSections();

        /// <summary>
        /// 读取指定Section中的Ident列表
        /// </summary>
        List<string> ReadIdentsOfSection(string pSection);

        //属性
        string Name { get; set; }

        string ConfigPath { get; set; }

        /// <summary>
        /// The property has only a getter, but the XElement it returns can still be edited by the
        /// caller.
        /// </summary>
        XElement XmlElement { get; }

        /// <summary>
        /// 写入bool值
        /// </summary>
        void WriteBool(string pSection, string pIdent, bool pValue);

        /// <summary>
        /// In the ident-only WriteBool, WriteDouble, WriteFloat and WriteDateTime the value
        /// argument is named pDefault; it sits in the same position as pValue in the section forms.
        /// </summary>
        void WriteBool(string pIdent, bool pDefault);

        /// <summary>
        /// 写入int值
        /// </summary>
        void WriteInt(string pSection, string pIdent, int pValue);

        void WriteInt(string pIdent, int pValue);

        /// <summary>
        /// 写入double值
        /// </summary>
        void WriteDouble(string pSection, string pIdent, double pValue);

        void WriteDouble(string pIdent, double pDefault);

        /// <summary>
        /// 写入float
        /// </summary>
        void WriteFloat(string pSection, string pIdent, float pValue);

        void WriteFloat(string pIdent, float pDefault);

        /// <summary>
        /// 写入DateTime值
        /// </summary>
        void WriteDateTime(string pSection, string pIdent, DateTime pValue);

        void WriteDateTime(string pIdent, DateTime pDefault);

        /// <summary>
        /// 写入string值
        /// </summary>
        void WriteString(string pSection, string pIdent, string pValue);

        void WriteString(string pIdent, string pValue);
    }
}
