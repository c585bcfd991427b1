
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工作簿序列化文件数据包基类
    /// </summary>
    public class JPackageBase
    {
    }
}
