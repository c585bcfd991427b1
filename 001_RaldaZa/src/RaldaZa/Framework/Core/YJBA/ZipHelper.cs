/*
 * Packs every file under a directory tree into one zip archive. CreateZip makes sure the root path
 * ends with a separator, opens the output file and hands off to CreateZipFiles, which recurses
 * into each subdirectory and writes one entry per file. Each file is read entirely into memory so
 * its size and CRC can be set on the entry before its bytes are written.
 */
using System;
using RaldaZa.Framework.Core.Zip.Zip;
using RaldaZa.Framework.Core.Zip;

namespace RaldaZa.Framework.Core.YJBA
{
    public class ZipHelper
    {
        public static void CreateZip(string sourceFilePath, string destinationZipFilePath)
        {
            // The trailing separator makes the cut at the entry-name step fall after the root
            // folder: for root C:\data\in\ the file C:\data\in\sub\a.txt becomes sub\a.txt,
            // whereas without it the name would be in\sub\a.txt.
            if (sourceFilePath[sourceFilePath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                sourceFilePath += System.IO.Path.DirectorySeparatorChar;

            using (ZipOutputStream zipStream = new ZipOutputStream(System.IO.File.Create(destinationZipFilePath)))
            {
                CreateZipFiles(sourceFilePath, zipStream, sourceFilePath);
               
                zipStream.Finish();
                zipStream.Close();
            }
        }

        
        /// <summary>
        /// The third argument stays the original root on every recursive call, so entry names
        /// remain relative to the top folder at any depth.
        /// </summary>
        private static void CreateZipFiles(string sourceFilePath, ZipOutputStream zipStream, string staticFile)
        {
            string[] filesArray = System.IO.Directory.GetFileSystemEntries(sourceFilePath);

            foreach (string file in filesArray)
            {
                if (System.IO.Directory.Exists(file))
                {
                    CreateZipFiles(file, zipStream, staticFile);
                }
                else
                {
                    System.IO.FileStream fileStream = System.IO.File.OpenRead(file);

                    byte[] buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);

                    string tempFile = file.Substring(staticFile.LastIndexOf("\\") + 1);

                    ZipEntry entry = new ZipEntry(tempFile);

                    // Stamps the entry with the time of zipping, not the file's own modification
                    // time.
                    entry.DateTime = System.DateTime.Now;
                    entry.Size = fileStream.Length;

                    fileStream.Close();

                    // Size and CRC are set before PutNextEntry so the entry header is written with
                    // them.
                    entry.Crc = Crc32.Compute(buffer);
                    zipStream.PutNextEntry(entry);
                    zipStream.Write(buffer, 0, buffer.Length);
                }
            }
        }
    }
}
