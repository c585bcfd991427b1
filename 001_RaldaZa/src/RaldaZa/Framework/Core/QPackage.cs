/*
 * Describes a package and its parts: a zip-based package type, a package-info wrapper and a
 * package item. QPackInfo keeps the raw info text and turns it into a string-to-string dictionary
 * through XDocSerializerUtils only on first use. QPackInfo.UnKnown has no text, so all its lookups
 * return "". QPackItem carries a name, comment, cache-file path, item type and a stream that it
 * owns and disposes.
 */
#region Namespaces
using RaldaZa.Framework.Serialization;
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
#endregion

namespace RaldaZa.Framework.Core
{


    public class QZipPackage : QPackage
    {
        public override void Load(Stream stream)
        {
        }
        public override void Save(Stream stream)
        {
        }
    }


    public class QPackInfo : IDisposable
    {
        public QPackInfo(string packinfo)
        {
            _packInfo = packinfo;
        }

        /// <summary>
        /// The info of a file that is no package (or missing): no dictionary, every value "".
        /// </summary>
        public static readonly QPackInfo UnKnown = new QPackInfo(null);

        private string _packInfo;
        private Dictionary<string, string> _dictionary;

        /// <summary>
        /// After Dispose both fields are null, so Dictionary returns null and GetInfoValue returns
        /// "".
        /// </summary>
        public void Dispose()
        {
            _packInfo = null;
            _dictionary = null;
        }

        public Dictionary<string, string> Dictionary
        {
            get
            {
                // Parsing runs only while the field is null and text exists. A parse that yields
                // no Dictionary<string, string> leaves the field null, so the next access parses
                // again.
                if (_dictionary == null && _packInfo != null)
                    _dictionary = RaldaZa.Framework.Core.XDocSerializerUtils.XReadFromString(_packInfo,
                        objectType: null,
                        genericType: typeof(Dictionary<string, string>)) as Dictionary<string, string>;

                return _dictionary;
            }
        }

        public string GetInfoValue(string name)
        {
            if (Dictionary == null)
                return "";

            // For a key missing from an existing dictionary, TryGetValue resets s to null, so ""
            // comes back only when there is no dictionary at all.
            string s = "";
            Dictionary.TryGetValue(name, out s);
            return s;
        }
    }

    public enum QPackItemType
    {
        File = 0,
        ZipFile = 1,
    }

    public class QPackItem : IDisposable
    {
        private string _name;       // 包块名称
        private string _comment;    // 包块备注

        private string _cacheFile;  // 包块的数据的缓冲区
        private Stream _stream;     // 代表包块的数据流对象

        private QPackItemType _packType;    // 包块类型

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }

        public string CacheFile
        {
            get
            {
                return _cacheFile;
            }
            set
            {
                _cacheFile = value;
            }
        }

        public Stream Stream
        {
            get
            {
                return _stream;
            }

            // The item owns its stream: the previous one is disposed before the new one is stored,
            // so a caller must not go on using a stream it has replaced.
            set
            {
                if (_stream != null)
                    _stream.Dispose();

                _stream = value;
            }
        }

        public void Dispose()
        {
            if (_stream != null)
            {
                _stream.Dispose();
                _stream = null;
            }
        }

        public QPackItemType PackType
        {
            get
            {
                return _packType;
            }
            set
            {
                _packType = value;
            }
        }
    }
}
