/*
 * Declares a single read-write path property for implementing objects to expose.
 */
namespace RaldaZa.Base
{
    /// <summary>
    /// 记住自己从哪个文件读入的对象
    /// </summary>
    public interface ISavePath
    {
        string SavePath { get; set; }
    }
}
