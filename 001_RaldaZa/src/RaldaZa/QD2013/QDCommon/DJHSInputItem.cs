/*
 * Plain holder of two strings, a hint and a default value.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 用户调整的系数配置
    /// </summary>
    public class DJHSInputItem
    {
        public string Hint { get; set; }
        public string DefVal { get; set; }
    }
}
