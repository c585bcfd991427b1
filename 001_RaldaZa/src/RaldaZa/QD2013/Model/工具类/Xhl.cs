/*
 * Holds one process-wide code string that any caller can read or replace.
 */
namespace RaldaZa.QD2013.Model.工具类
{
    public static class Xhl
    {
        /// <summary>
        /// 消火栓子项通编号
        /// </summary>
        public static string XhlTongBh { get; set; }
    }
}
