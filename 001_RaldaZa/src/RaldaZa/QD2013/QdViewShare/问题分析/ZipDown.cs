using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// Downloads the zip of information-price files at Url and unpacks it into the local store
    /// (DataPath.RootTemp), where the forms find the files by name.
    /// </summary>
    public class ZipDown
    {
        public string Url { get; set; }

        /// <summary>
        /// True when the zip was fetched and unpacked; a blank Url or a failed download tells the
        /// user and gives false.
        /// </summary>
        public bool SaveData()
        {
            if (string.IsNullOrWhiteSpace(Url))
            {
                MessageBox.Show("没有设置信息价下载地址，无法下载！", "系统提示");
                return false;
            }
            try
            {
                byte[] data;
                using (WebClient client = new WebClient())
                {
                    data = client.DownloadData(Url);
                }
                Directory.CreateDirectory(DataPath.RootTemp);
                using (MemoryStream stream = new MemoryStream(data))
                {
                    new FastZip().ExtractZip(stream, DataPath.RootTemp, FastZip.Overwrite.Always, null, null, null, true, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("信息价文件下载失败：" + ex.Message, "系统提示");
                return false;
            }
        }
    }
}
