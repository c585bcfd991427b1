using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单界面的刷新通知：模型改了价格后通知界面刷新人材机价格面板
    /// </summary>
    public static class QDControl
    {
        /// <summary>
        /// 人材机价格面板要刷新时发生（由界面订阅）
        /// </summary>
        public static event Action PriceClPanelUpdating;

        public static void UpdatePriceClPanel()
        {
            PriceClPanelUpdating?.Invoke();
        }
    }
}
