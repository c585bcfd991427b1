/*
 * Loads every .xml file in a folder as a NewDekwFile, in ordinal order of full path, and keeps
 * only the files whose NewKwdes is non-null after PrepareData.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.WorkSpace.Units;

namespace RaldaZa.QD2013.DbLibrary
{
    /// <summary>
    /// 读取勘误文件夹中的勘误文件
    /// </summary>
    public static class OperationXmlDAO
    {
        /// <summary>
        /// 文件夹中每个 .xml 勘误文件（按文件名顺序）读入并解析；解析不出内容的文件不列入。
        /// </summary>
        public static List<NewDekwFile> GetKwwjFiles(string dir)
        {
            var files = new List<NewDekwFile>();
            foreach (string path in Directory.GetFiles(dir, "*.xml").OrderBy(p => p))
            {
                var file = new NewDekwFile { SmWj = path };
                file.PrepareData();
                // NewKwdes is read only after PrepareData has run on the file.
                if (file.NewKwdes != null) files.Add(file);
            }
            return files;
        }
    }
}
