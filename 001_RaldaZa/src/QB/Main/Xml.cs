using System;
using System.IO;
using System.Runtime.Serialization;

namespace QB.Main
{
    /// <summary>
    /// Writes the program's settings objects as XML files.
    /// </summary>
    public static class Xml
    {
        /// <summary>
        /// Writes obj, taken as the data contract of type, to path; the folder is made when missing.
        /// </summary>
        public static void Serialize(string path, Type type, object obj)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            using (FileStream stream = File.Create(path))
            {
                new DataContractSerializer(type).WriteObject(stream, obj);
            }
        }
    }
}
