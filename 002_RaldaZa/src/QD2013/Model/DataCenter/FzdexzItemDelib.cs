/*
 * Holds DeLib, a public static string field that any code may reassign.
 */
namespace RaldaZa.QD2013.Model.DataCenter
{
    public static class FzdexzItemDelib
    {
        /// <summary>
        /// 辅助定额资源项目库
        /// </summary>
        public static string DeLib;
    }
}
