using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    ///  用户数据库材料选做继承对象
    /// </summary>
    public class CustomCLZC : CLZC
    {
    }
}
