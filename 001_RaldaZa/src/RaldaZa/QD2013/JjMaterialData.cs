using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 机械信息与组价用信息接口
    /// </summary>
    public class JjMaterialData : MaterialData
    {
    }
}
