/*
 * Defines event data for new files and extraction progress, and static helpers that check an
 * archive path and prepare a destination folder, or copy an archive under a unique ".unpack" name.
 */
using System;
using System.IO;
using System.Security.Permissions;
using Microsoft.Win32;
using RaldaZa.Framework.Core;


namespace ICSharpCode.SharpZipLib
{
    /// <summary>
    /// Provides data for the new file event.
    /// </summary>
    public class NewFileEventArgs
    {
        public RARFileInfo fileInfo;

        public NewFileEventArgs(RARFileInfo fileInfo)
        {
            this.fileInfo = fileInfo;
        }
    }

    public class ExtractionProgressEventArgs
    {
        public string FileName;
        public long FileSize;
        public long BytesExtracted;
        public double PercentComplete;
        public bool ContinueOperation;
    }

    public static class UnrarUtils
    {

        public static void DecompressRar(string rarArchive, string destinationPath, bool createDir)
        {
            // Only rarArchive is null-checked; a null destinationPath throws
            // NullReferenceException at EndsWith.
            if (rarArchive == null) {
                throw new ArgumentNullException("rarArchive");
            }
			
            if (!File.Exists(rarArchive))
                throw new FileNotFoundException("The archive file was not found", rarArchive);

            // make sure we have a folder seperator at the end
            if (! destinationPath.EndsWith("\\")) {
                // A path without a trailing backslash gets one, so "C:\out" becomes "C:\out\",
                // while "C:\out\" is left as is.
                destinationPath += "\\";
            }
            if (createDir)
            {
                Directory.CreateDirectory(destinationPath);
            }

        }

        public static bool DecompressSingleRar(string rarArchive, string dest)
        {
            string newPath = Path.Combine(dest, Path.GetFileName(rarArchive) + ".unpack");
            // Keeps appending ".unpack" until the name is free, so if "a.rar.unpack" exists the
            // copy becomes "a.rar.unpack.unpack".
            while (File.Exists(newPath))
            {
                newPath += ".unpack";
            }
            try
            {
                File.Copy(rarArchive, newPath);
                return true;
            }
            catch
            {
                // Any copy failure, such as a missing source or denied access, returns false
                // instead of throwing.
                return false;
            }
        }       
    }
}
