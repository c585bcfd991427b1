using System;
using System.IO;
using System.Net;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Sends the waiting usage records of PiqueContextControl to the sign service.
    /// </summary>
    public class UploadSignInfo
    {
        public const String SignInfoPath = "SignInfo";

        public static readonly UploadSignInfo Instance = new UploadSignInfo();

        private UploadSignInfo()
        {
        }

        /// <summary>
        /// Each record sent is deleted. When the service does not answer, the push stops and the
        /// records keep waiting for the next one. The state is unused (thread-pool signature).
        /// </summary>
        public void PushProcess(Object state)
        {
            var uri = CloudServiceClient.ServiceUri(false, SignInfoPath);
            foreach (var file in PiqueContextControl.Instance.WaitFiles())
            {
                try
                {
                    CloudServiceClient.Post(uri, File.ReadAllText(file));
                }
                catch (WebException ex)
                {
                    Console.WriteLine(ex.Message);
                    return;
                }
                File.Delete(file);
            }
        }
    }
}
