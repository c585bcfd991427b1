/*
 * Declares an abstract class holding one private static read-only directory string.
 */
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 压缩/解压工具
    /// </summary>
    public abstract class ZipHeler
    {
        private static readonly string MessTempletionDirectory;
    }
}
