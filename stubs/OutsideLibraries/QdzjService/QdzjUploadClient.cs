// Stands in for the bill-pricing upload service (上传清单组价: the user's priced bill items, their rations and
// consumption lines, kept on the maker's server for later pricing), which no registry serves and whose server can't
// be had. It keeps each upload on this machine instead: one JSON file per upload in StoreFolder, named after the
// user and the upload time; an upload that replaces (isReplace) first removes the user's earlier uploads.
using System;
using System.IO;

namespace QdzjService
{
    /// <summary>
    /// The service's answer to an upload.
    /// </summary>
    public class QdzjUploadResult
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        /// <summary>The stored upload (its file).</summary>
        public string Id { get; set; }
    }

    /// <summary>
    /// The upload service's client.
    /// </summary>
    public static class QdzjUploadClient
    {
        /// <summary>
        /// Where the uploads are kept: the user's local application data, folder RaldaZa\清单组价.
        /// </summary>
        public static string StoreFolder { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", "清单组价");

        /// <summary>
        /// Keeps the upload (the serialized bill items) of the user; refuses an empty one.
        /// </summary>
        public static QdzjUploadResult Upload(string userId, string content, bool isReplace)
        {
            if (string.IsNullOrEmpty(content))
                return new QdzjUploadResult { Success = false, Message = "没有要上传的清单" };
            Directory.CreateDirectory(StoreFolder);
            string prefix = (userId ?? string.Empty) + "_";
            if (isReplace)
                foreach (string old in Directory.GetFiles(StoreFolder, prefix + "*.json"))
                    File.Delete(old);
            string file = Path.Combine(StoreFolder, prefix + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".json");
            File.WriteAllText(file, content, System.Text.Encoding.UTF8);
            return new QdzjUploadResult { Success = true, Message = "上传成功", Id = file };
        }
    }
}
