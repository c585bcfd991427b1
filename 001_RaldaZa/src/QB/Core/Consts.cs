using System.Text;

namespace QB.Core
{
    /// <summary>
    /// 常量: the encoding the program's files are read in.
    /// </summary>
    public static class Consts
    {
        public static readonly Encoding DefaultEncoding = Encoding.UTF8;
    }
}
