/*
 * Caches one MatCache per path string and loads the XML file on the first request for that path.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;

namespace RaldaZa.QD2013.QDCommon
{
    public static class XmlMatHelper
    {
        static Dictionary<string, MatCache> _matDictionary = new Dictionary<string, MatCache>();

        public static MatCache GetMatCache(string path)
        {
            MatCache mat;
            if (_matDictionary.TryGetValue(path, out mat))
            {
                return mat;
            }

            // A missing file, or any exception while loading, returns null without caching, so a
            // later call tries again; a cached entry is returned even if the file has since
            // changed or been removed.
            if (File.Exists(path) == false)
            {
                return null;
            }
            try
            {
                mat = new MatCache(path, XElement.Load(path));
                _matDictionary[path] = mat;
                return mat;
            }
            catch
            {
                return null;
            }
        }
    }
}
