using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        [NonSerialized]
        private DocumentProperties _properties;

        [NonSerialized]
        private DocumentWorkingContext _workingContext;

        /// <summary>The project's named settings the bid export keeps (keys in SpecalProp).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentProperties Properties
        {
            get { return _properties ?? (_properties = new DocumentProperties()); }
        }

        /// <summary>What the bid export changed while working on the project: its fee standard and marks.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentWorkingContext WorkingContext
        {
            get { return _workingContext ?? (_workingContext = new DocumentWorkingContext(this)); }
        }
    }

    /// <summary>
    /// The keys of the project's settings the bid export reads and writes.
    /// </summary>
    public static class SpecalProp
    {
        public const string Xmhj_ProjcetFxfMode = "Xmhj_ProjcetFxfMode";
        public const string Xmhj_EnableInclusiveTotBqHi = "Xmhj_EnableInclusiveTotBqHi";
        public const string EnableZbqdDeExport = "EnableZbqdDeExport";
        public const string EnableTbggExport = "EnableTbggExport";
        public const string FjdzWdgdDefinefileTbName = "FjdzWdgdDefinefileTbName";
        public const string FjdzWdgdDefinefileTbNameInclusiveTotBqHi = "FjdzWdgdDefinefileTbNameInclusiveTotBqHi";
        public const string FjdzWdgdDefinefileWysName = "FjdzWdgdDefinefileWysName";
        public const string FjdzWdgdDefinefileZzqdName = "FjdzWdgdDefinefileZzqdName";
    }

    /// <summary>
    /// Named settings of a project, kept as text.
    /// </summary>
    public class DocumentProperties
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public bool GetBoolOrDefault(string key, bool defaultValue)
        {
            string text;
            bool value;
            return _values.TryGetValue(key, out text) && bool.TryParse(text, out value) ? value : defaultValue;
        }

        /// <summary>The setting's text; the default when it is missing (or empty, with overrideEmpty).</summary>
        public string GetStringOrDefault(string key, string defaultValue, bool overrideEmpty = false)
        {
            string text;
            if (!_values.TryGetValue(key, out text) || (overrideEmpty && string.IsNullOrEmpty(text)))
                return defaultValue;
            return text;
        }

        public void SetBool(string key, bool value)
        {
            _values[key] = value.ToString();
        }

        public void SetBoolOrDefault(string key, bool value)
        {
            SetBool(key, value);
        }
    }

    /// <summary>
    /// The project's working marks: whether the export's file format or mode was changed, the 106 fee code, and
    /// the current fee standard (the project's StandardType; none when it has none).
    /// </summary>
    public class DocumentWorkingContext
    {
        private readonly Document _document;

        public DocumentWorkingContext(Document document)
        {
            _document = document;
        }

        public bool DzVerChanged { get; set; }

        public bool ModeChanged { get; set; }

        public string Fl106Code { get; set; }

        public FeeStdTable GetCurFeeStdTable()
        {
            return string.IsNullOrEmpty(_document.StandardType) ? null : new FeeStdTable { StdType = _document.StandardType };
        }
    }

    /// <summary>A fee standard: its kind (such as 13清单, 17清单).</summary>
    public class FeeStdTable
    {
        public string StdType { get; set; }
    }
}
