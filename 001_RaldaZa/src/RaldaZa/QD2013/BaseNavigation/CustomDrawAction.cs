/*
 * Holds one settable result value for a navigation-form invoke action.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 导航窗体的一个调用动作：InvokeRes 是它上次的结果
    /// </summary>
    public class CustomDrawAction
    {
        public RaldaZa.QD2013.Model.InvokeResultKind InvokeRes { get; set; }
    }
}
