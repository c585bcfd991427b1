/*
 * Keeps an XML settings file in memory as one XElement and reads or writes typed values, either
 * directly under the root or one level down inside a named section element. Construction loads the
 * file, falls back to a sibling default file, or creates and saves an empty root. After that,
 * every Read and Write call acts only on the in-memory tree, and Save must be called to persist
 * writes. Config.Instance gives one lazily created per-user settings file, while ConfigCacheUtils
 * hands out one Config per file-name string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDCommon
{
    public class Config : IConfig
    {
        private readonly XElement _element;
        public Config(string filePath)
        {
            // Name doubles as the root element name when a new file is created, e.g. a path ending
            // in Settings.xml gives Settings, so the file name must be a valid XML name.
            Name = Path.GetFileNameWithoutExtension(filePath);
            ConfigPath = filePath;
            if (File.Exists(filePath))
            {
                _element = XElement.Load(filePath);
            }
            else
            {
                // The default file sits next to the expected one with a suffix, e.g. Config.xml
                // looks for Config.xml.default.xml. Its content is loaded, but ConfigPath still
                // points at the original path, which is only written on Save.
                string targetPath = filePath + ".default.xml";
                if (File.Exists(targetPath))
                {
                    _element = XElement.Load(targetPath);
                }
                else
                {
                    _element = new XElement(Name);
                    // Only this branch writes to disk during construction, so the file exists
                    // afterwards.
                    this.Save();
                }
            }
        }

        /// <summary>
        /// 写回配置文件
        /// </summary>
        public void Save()
        {
            // Overwrites ConfigPath with the whole tree, including any content that came from the
            // default file.
            _element.Save(ConfigPath);
        }

        public string Name
        {
            get;
            set;
        }

        public string ConfigPath
        {
            get;
            set;
        }

        /// <summary>
        /// xml格式的元素
        /// </summary>
        public XElement XmlElement
        {
            get
            {
                return _element;
            }
        }

        public List<string> ReadSections()
        {
            // Section names are the local names of the root's children, in document order,
            // repeated if names repeat.
            return _element.Elements().Select(el => el.Name.LocalName).ToList();
        }

        public List<string> ReadIdentsOfSection(string pSection)
        {
            // Only the first element with this section name is listed, whereas the two-level
            // readers search every same-named section.
            var xe = _element.Elements(pSection).FirstOrDefault();
            if (xe != null)
                return xe.Elements().Select(el => el.Name.LocalName).ToList();
            return new List<string>();
        }

        public bool ReadBool(string pSection, string pIdent, bool pDefault)
        {
            // Elements(pSection).Elements() gathers the children of every section with that name,
            // so the first matching ident across them wins. The text is converted by StrToBool,
            // and pDefault is returned directly when no element is found.
            var xe = _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value.StrToBool();
            else
                return pDefault;
        }
        public bool ReadBool(string pIdent, bool pDefault)
        {
            // Single-level overloads look for pIdent as a direct child of the root, so a section
            // with that name would also match, and its concatenated descendant text would be
            // parsed.
            var xe = _element.Elements(pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value.StrToBool();
            else
                return pDefault;
        }

        public int ReadInt(string pSection, string pIdent, int pDefault)
        {
            var xe = _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value.StrToInt(pDefault);
            else
                return pDefault;
        }
        public int ReadInt(string pIdent, int pDefault)
        {
            var xe = _element.Elements(pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value.StrToInt(pDefault);
            else
                return pDefault;
        }

        public double ReadDouble(string pSection, string pIdent, double pDefault)
        {
            var xe = _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value.ToDouble(pDefault);
            else
                return pDefault;
        }
        public double ReadDouble(string pIdent, double pDefault)
        {
            var xe = _element.Elements(pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value.ToDouble(pDefault);
            else
                return pDefault;
        }

        public float ReadFloat(string pSection, string pIdent, float pDefault)
        {
            var xe = _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).FirstOrDefault();
            if (xe != null)
                return (float)xe.Value.ToDouble(pDefault);
            else
                return pDefault;
        }
        public float ReadFloat(string pIdent, float pDefault)
        {
            var xe = _element.Elements(pIdent).FirstOrDefault();
            if (xe != null)
                return (float)xe.Value.ToDouble(pDefault);
            else
                return pDefault;
        }

        public DateTime ReadDateTime(string pSection, string pIdent, DateTime pDefault)
        {
            var xe = _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value.StrToDateTime(pDefault);
            else
                return pDefault;
        }
        public DateTime ReadDateTime(string pIdent, DateTime pDefault)
        {
            var xe = _element.Elements(pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value.StrToDateTime(pDefault);
            else
                return pDefault;
        }

        public string ReadString(string pSection, string pIdent, string pDefault)
        {
            var xe = _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value;
            else
                return pDefault;
        }

        public string ReadString(string pSection, string pIdent, string pDefault, string pAttribute)
        {
            // The name test runs first, so only an element named pIdent without a Type attribute
            // makes .Value throw NullReferenceException. Elements with other names are skipped
            // before the attribute is touched.
            var xe = _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent && el.Attribute("Type").Value == pAttribute).FirstOrDefault();
            if (xe != null)
                return xe.Value;
            else
                return pDefault;
        }


        public string ReadString(string pIdent, string pDefault)
        {
            var xe = _element.Elements(pIdent).FirstOrDefault();
            if (xe != null)
                return xe.Value;
            else
                return pDefault;
        }

        public void WriteBool(string pSection, string pIdent, bool pValue)
        {
            // Write order: drop every existing pIdent under all same-named sections, create the
            // section if none exists, then append the new element to the first section. The value
            // therefore moves to the end of that section.
            _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).Remove();
            var fun4 = _element.Elements(pSection);
            if (fun4.Count() == 0)
            {
                _element.Add(new XElement(pSection));
            }
            // LINQ to XML formats bool content in XML form, as true or false.
            var xe = new XElement(pIdent, pValue);
            _element.Elements(pSection).FirstOrDefault().Add(xe);
        }
        public void WriteBool(string pIdent, bool pValue)
        {
            // Removes every root child named pIdent, including a whole section of that name with
            // all its entries, before adding the new value at the end of the root.
            _element.Elements(pIdent).Remove();
            _element.Add(new XElement(pIdent, pValue));
        }

        public void WriteInt(string pSection, string pIdent, int pValue)
        {
            _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).Remove();
            var fun4 = _element.Elements(pSection);
            if (fun4.Count() == 0)
            {
                _element.Add(new XElement(pSection));
            }
            var xe = new XElement(pIdent, pValue);
            _element.Elements(pSection).FirstOrDefault().Add(xe);
        }
        public void WriteInt(string pIdent, int pValue)
        {
            _element.Elements(pIdent).Remove();
            _element.Add(new XElement(pIdent, pValue));
        }

        public void WriteDouble(string pSection, string pIdent, double pValue)
        {
            _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).Remove();
            var fun4 = _element.Elements(pSection);
            if (fun4.Count() == 0)
            {
                _element.Add(new XElement(pSection));
            }
            // Double content is written in XmlConvert form, which round-trips the value.
            var xe = new XElement(pIdent, pValue);
            _element.Elements(pSection).FirstOrDefault().Add(xe);
        }
        public void WriteDouble(string pIdent, double pValue)
        {
            _element.Elements(pIdent).Remove();
            _element.Add(new XElement(pIdent, pValue));
        }

        public void WriteFloat(string pSection, string pIdent, float pValue)
        {
            _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).Remove();
            var fun4 = _element.Elements(pSection);
            if (fun4.Count() == 0)
            {
                _element.Add(new XElement(pSection));
            }
            var xe = new XElement(pIdent, pValue);
            _element.Elements(pSection).FirstOrDefault().Add(xe);
        }
        public void WriteFloat(string pIdent, float pValue)
        {
            _element.Elements(pIdent).Remove();
            _element.Add(new XElement(pIdent, pValue));
        }

        public void WriteDateTime(string pSection, string pIdent, DateTime pValue)
        {
            _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).Remove();
            var fun4 = _element.Elements(pSection);
            if (fun4.Count() == 0)
            {
                _element.Add(new XElement(pSection));
            }
            // DateTime content is written in XmlConvert's ISO 8601 round-trip form.
            var xe = new XElement(pIdent, pValue);
            _element.Elements(pSection).FirstOrDefault().Add(xe);
        }
        public void WriteDateTime(string pIdent, DateTime pValue)
        {
            _element.Elements(pIdent).Remove();
            _element.Add(new XElement(pIdent, pValue));
        }

        public void WriteString(string pSection, string pIdent, string pValue)
        {
            _element.Elements(pSection).Elements().Where(el => el.Name.LocalName == pIdent).Remove();
            var fun4 = _element.Elements(pSection);
            if (fun4.Count() == 0)
            {
                _element.Add(new XElement(pSection));
            }
            // A null pValue produces an empty element, which ReadString later returns as an empty
            // string rather than pDefault.
            var xe = new XElement(pIdent, pValue);
            _element.Elements(pSection).FirstOrDefault().Add(xe);
        }
        public void WriteString(string pIdent, string pValue)
        {
            _element.Elements(pIdent).Remove();
            _element.Add(new XElement(pIdent, pValue));
        }

        private static Config _instance;

        /// <summary>
        /// 程序的设置文件（用户应用数据目录下 RaldaZa/Config.xml），第一次取时载入
        /// </summary>
        public static Config Instance
        {
            get
            {
                // Created on first access and reused afterwards; later changes to the file on disk
                // are not reread.
                if (_instance == null)
                {
                    string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RaldaZa");
                    // CreateDirectory does nothing if the folder already exists, and it must run
                    // before the constructor may Save a new file there.
                    Directory.CreateDirectory(folder);
                    _instance = new Config(Path.Combine(folder, "Config.xml"));
                }
                return _instance;
            }
        }

        /// <summary>
        /// The switches of the local project data (database) core.
        /// </summary>
        public static DbCoreConfig DbCore { get; } = new DbCoreConfig();
    }

    /// <summary>
    /// Caches Config objects by the exact fileName string passed in, so two spellings of one path
    /// give two separate instances with separate trees.
    /// </summary>
    public static class ConfigCacheUtils
    {
        private static Dictionary<string, IConfig> _configs;
        public static Dictionary<string, IConfig> Configs
        {
            get
            {
                // Created on first use; entries are never removed.
                if (_configs == null)
                {
                    _configs = new Dictionary<string, IConfig>();
                }
                return _configs;
            }
        }
        public static IConfig FindConfig(string fileName)
        {
            IConfig retVal;
            // Returns only configs opened through OpenConfig or added to Configs directly; it
            // never touches the disk.
            if (!Configs.TryGetValue(fileName, out retVal))
            {
                return null;
            }
            return retVal;
        }

        public static IConfig OpenConfig(string fileName)
        {
            IConfig retVal;
            if (Configs.TryGetValue(fileName, out retVal))
            {
                return retVal;
            }
            retVal = new Config(fileName);
            // Stored before returning, so later calls with the same string share this instance and
            // its unsaved writes.
            Configs[fileName] = retVal;
            return retVal;
        }
    }
}
