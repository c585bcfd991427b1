/*
 * DefaultConfig always returns one shared instance, so setting FontSize on it changes the value
 * for every caller; new instances start at "正常".
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 界面的公共设置：字号（"较小" 或 "正常"）
    /// </summary>
    public class CommonConfigInfo
    {
        private static readonly CommonConfigInfo _default = new CommonConfigInfo();

        public string FontSize { get; set; } = "正常";

        public static CommonConfigInfo DefaultConfig()
        {
            return _default;
        }
    }
}
