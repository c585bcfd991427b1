/*
 * Reads and writes an ini file in the Windows text layout by loading the whole file into an
 * ordered list of sections and entries on every call and rewriting the whole file after each
 * change. Section and identifier names match without regard to case, and nothing is cached, so
 * changes made to the file between calls are seen by the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RaldaZa.Framework.Core.Inifile
{
    /// <summary>
    /// An ini file in the Windows text form: "[Section]" lines, each followed by "Ident=Value"
    /// lines. Names are compared without regard to case, as Windows does; every write saves the
    /// whole file.
    /// </summary>
    internal class IniFileAtWindows : IIniFile
    {
        private readonly string _fileName;

        public IniFileAtWindows(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// A missing file loads as no sections. Lines are trimmed; blank lines, lines starting with
        /// ';', lines before the first header and lines with no '=' or nothing before it are
        /// skipped and so disappear on the next save.
        /// </summary>
        private List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Load()
        {
            var sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            if (!File.Exists(_fileName))
            {
                return sections;
            }
            List<KeyValuePair<string, string>> current = null;
            foreach (string raw in File.ReadAllLines(_fileName, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';')
                {
                    continue;
                }
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    current = new List<KeyValuePair<string, string>>();
                    // Duplicate headers stay separate sections: ReadSection, DeleteKey and
                    // EraseSection act on every match, while ReadString and WriteString use the
                    // first.
                    sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(line.Substring(1, line.Length - 2).Trim(), current));
                    continue;
                }
                int eq = line.IndexOf('=');
                if (current != null && eq > 0)
                {
                    // Both sides are trimmed, so "x = 5 " becomes key x with value 5; only the
                    // first '=' splits, and later ones stay in the value.
                    current.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
                }
            }
            return sections;
        }

        private void Save(List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections)
        {
            var sb = new StringBuilder();
            foreach (var section in sections)
            {
                sb.Append('[').Append(section.Key).Append(']').AppendLine();
                foreach (var entry in section.Value)
                {
                    sb.Append(entry.Key).Append('=').Append(entry.Value).AppendLine();
                }
            }
            // Writing with the same Encoding.Default that Load reads with keeps text
            // round-tripping between calls.
            File.WriteAllText(_fileName, sb.ToString(), Encoding.Default);
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public void DeleteKey(string Section, string Ident)
        {
            var sections = Load();
            foreach (var section in sections.Where(s => Same(s.Key, Section)))
            {
                section.Value.RemoveAll(e => Same(e.Key, Ident));
            }
            Save(sections);
        }

        public void EraseSection(string Section)
        {
            var sections = Load();
            sections.RemoveAll(s => Same(s.Key, Section));
            Save(sections);
        }

        public string[] ReadSection(string Section)
        {
            // All matching sections contribute, so "[A] x=1" plus "[a] y=2" give the array {"x=1",
            // "y=2"}.
            return Load().Where(s => Same(s.Key, Section)).SelectMany(s => s.Value).Select(e => e.Key + "=" + e.Value).ToArray();
        }

        public string[] ReadSections()
        {
            return Load().Select(s => s.Key).ToArray();
        }

        public string ReadString(string Section, string Ident, string Default)
        {
            foreach (var section in Load().Where(s => Same(s.Key, Section)))
            {
                foreach (var entry in section.Value.Where(e => Same(e.Key, Ident)))
                {
                    return entry.Value;
                }
            }
            return Default;
        }

        public bool WriteString(string Section, string Ident, string Value)
        {
            try
            {
                var sections = Load();
                // FirstOrDefault on this struct list gives a pair whose Value is null when nothing
                // matches, which is how a missing section is detected.
                var section = sections.FirstOrDefault(s => Same(s.Key, Section));
                if (section.Value == null)
                {
                    section = new KeyValuePair<string, List<KeyValuePair<string, string>>>(Section, new List<KeyValuePair<string, string>>());
                    sections.Add(section);
                }
                int index = section.Value.FindIndex(e => Same(e.Key, Ident));
                // A null Value is stored as empty, and on update the caller's spelling of Ident
                // replaces the old one.
                var entry = new KeyValuePair<string, string>(Ident, Value ?? string.Empty);
                if (index < 0)
                {
                    section.Value.Add(entry);
                }
                else
                {
                    section.Value[index] = entry;
                }
                Save(sections);
                return true;
            }
            catch (IOException)
            {
                // Only WriteString turns I/O and access failures into false; DeleteKey and
                // EraseSection let those exceptions reach the caller.
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
