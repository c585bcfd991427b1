using System.Collections.Generic;

namespace RaldaZa.Framework.Core
{
    public enum FileServiceType : byte
    {
        Gc_Gc,
        Gc_Index
    }

    public enum FileType
    {
        Index
    }

    /// <summary>
    /// The file service client: no service is joined to the program, so it lists no files.
    /// </summary>
    public class FilePushClient
    {
        public IEnumerable<string> GetData(byte serviceType, string pattern)
        {
            return new string[0];
        }
    }
}
