using System;

namespace RaldaZa.Framework.AppUpdate
{
    /// <summary>
    /// The settings of the document update: the update service address, whether the update runs
    /// in the background, and which kind of documents it fetches.
    /// </summary>
    public class UpdateDocmentsHelper
    {
        public static readonly UpdateDocmentsHelper Instance = new UpdateDocmentsHelper();

        private UpdateDocmentsHelper()
        {
            FileExtensionType = FileExtensionType.All;
        }

        public String Uri { get; private set; }

        public bool IsBackground { get; private set; }

        public FileExtensionType FileExtensionType { get; private set; }

        public void SetUri(String uri)
        {
            Uri = uri;
        }

        public void SetOthers(bool isBackground, FileExtensionType fileExtensionType)
        {
            IsBackground = isBackground;
            FileExtensionType = fileExtensionType;
        }
    }
}
