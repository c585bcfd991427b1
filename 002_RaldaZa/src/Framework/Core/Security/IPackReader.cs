namespace RaldaZa.Framework.Core.Security
{
    using System.IO;

    public interface IPackReader
    {
        string ExtractCacheFile();

        Stream ExtractCacheStream();

        Stream ExtractMemStream();

        Stream ExtractStream();
    }
}
