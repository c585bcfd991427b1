/*
 * Reads the first bytes of a file to tell its format, and uses two kernel32 calls to check whether
 * a file is locked. IsXlsFile hands the path to GetFileHeadData, which opens the file read-only.
 * FileOccupiedRelease first tries a plain managed read open and calls _lopen only when that open
 * throws an IOException.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace RaldaZa.ImportExcelHelpersV2.Common
{
    internal static class FileHelper
    {
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        public static IntPtr HFILE_ERROR = new IntPtr(-1);

        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// 文件是否已被占用
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        static bool FileOccupiedRelease(string file)
        {
            //如果文件不存在
            if (!System.IO.File.Exists(file))
            {
                return false;
            }

            //New a stream
            System.IO.FileStream fs = null;

            try
            {
                fs = new System.IO.FileStream(file, FileMode.Open, FileAccess.Read);
                return false;
            }
            catch (System.IO.FileNotFoundException)
            {
                return false;
            }
            catch (System.IO.IOException)
            {
                // Reached only when the managed read open failed for an IO reason, so the _lopen
                // call with the combined flags decides the result. Any handle it returns is closed
                // at once, so the check leaves nothing open.
                IntPtr handle = _lopen(file, OF_READWRITE | OF_SHARE_DENY_NONE);
                if (HFILE_ERROR != handle) //文件被exe占用
                {
                    CloseHandle(handle);
                    return false;
                }
                return true;//文件被excel占用
            }
            finally
            {
                // Closes the stream when the read open in the try succeeded, so the file is
                // released before false is returned.
                fs?.Close();
            }
        }

        public static bool IsXlsFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            // A null or empty path returns false without touching the disk. A missing file gets an
            // empty string from GetFileHeadData, which never equals the signature.
            return GetFileHeadData(filePath) == "D0CF11E0A1B11AE1";
        }

        public static string GetFileHeadData(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return string.Empty;
            }
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[1024];
                // Only the first eight bytes are used, and the byte count from Read is ignored. A
                // file shorter than eight bytes leaves zeros in the buffer, so a 3-byte file gives
                // six real hex digits followed by ten zeros.
                fileStream.Read(buffer, 0, 1024);
                return BitConverter.ToString(buffer, 0, 8).Replace("-", "");
            }
            //导引下标   
            //  0000    D0 CF 11 E0 A1 B1 1A E1 xls
            //  0008    00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00
            //  526     FD FF FF FF 

            //  导引下标   
            //  0000    50 4B 03 04 14 00 06 00 docx,xlsx
            //  526     00 00  
        }
    }
}
