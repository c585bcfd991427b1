/*
 * Holds the pane position, a state bag keyed by name for navigation views, and a factory that
 * creates a navigation form, loads it and shows it as an embedded child.
 */
using System;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 导航视图在宿主窗格中的位置
    /// </summary>
    public enum DataViewPosition
    {
        BottomLeftSide = 0
    }

    /// <summary>
    /// 导航视图所记的状态（如 "定额封面"：它显示的定额所在的类别），按名取值
    /// </summary>
    public class NavigationMemento
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _values = new System.Collections.Generic.Dictionary<string, object>();

        public object TV_GetValue(string name)
        {
            object value;
            // Null comes back both for an unknown name and for a name stored with null.
            return _values.TryGetValue(name, out value) ? value : null;
        }

        public void TV_SetValue(string name, object value)
        {
            _values[name] = value;
        }
    }

    /// <summary>
    /// 生成导航窗格的导航视图
    /// </summary>
    public static class BuilderExtraFunctionHelper
    {
        /// <summary>
        /// 新建一个 T 导航视图，读入它的数据并显示（作为宿主的子窗体），读好后以 ViewInit 通知 notify
        /// </summary>
        public static T GenerateNavigationView<T>(DataViewPosition position, EventHandler<ViewNotifyState> notify) where T : BaseNavigationViewFrom, new()
        {
            T view = new T();
            // This must come before Show: with TopLevel still true, the form would open as its own
            // window instead of as a child.
            view.TopLevel = false;
            view.Init();
            view.Show();
            // Notify runs only after Init and Show, so the handler sees a loaded, visible view.
            if (notify != null)
                notify(view, ViewNotifyState.ViewInit);
            return view;
        }
    }
}
