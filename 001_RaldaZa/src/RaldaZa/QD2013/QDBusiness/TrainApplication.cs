/*
 * Static access point for process-wide services: a type-keyed event bus, the first open window,
 * shared system settings, and helpers for logging and messages. Code gets an event with
 * EventBus.GetEvent<T>() and then calls Subscribe or Publish on it. The same type always returns
 * the same instance, so publishers and subscribers meet without holding references to each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 程序范围的服务：事件总线、主窗口、日志与提示、系统设置
    /// </summary>
    public static class TrainApplication
    {
        public static TrainEventBus EventBus { get; } = new TrainEventBus();

        /// <summary>The program's first open window (none while no window is open).</summary>
        public static Form MainForm
        {
            // Read again on every call, so after the first window closes this returns whichever
            // open window is now first.
            get { return Application.OpenForms.Cast<Form>().FirstOrDefault(); }
        }

        public static TrainApplicationState Current { get; } = new TrainApplicationState();

        public static void LogError(Exception exc)
        {
            // The full exception text, stack trace included, goes to the framework logger.
            RaldaZa.Framework.Core.Logger.Error(exc.ToString());
        }

        public static void LogInfo(object info)
        {
            // Written to Trace listeners, not to the framework logger used by LogError.
            System.Diagnostics.Trace.WriteLine(info);
        }

        public static void ShowError(string text)
        {
            MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public class TrainApplicationState
    {
        public TrainSystemInfo SystemInfo { get; } = new TrainSystemInfo();
    }

    public class TrainSystemInfo
    {
        /// <summary>历史数据查询的最少工时</summary>
        public double QdMinHour { get; set; }
    }

    /// <summary>
    /// 事件总线：每种事件一个实例
    /// </summary>
    public class TrainEventBus
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public T GetEvent<T>() where T : new()
        {
            // The lock makes sure that threads racing on a new type create it only once and all
            // get that one instance.
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(T), out object ev))
                    _events[typeof(T)] = ev = new T();
                return (T)ev;
            }
        }
    }

    /// <summary>
    /// 一种事件：订阅者按订阅顺序收到发布的参数
    /// </summary>
    public class TrainEvent<TArgs>
    {
        private readonly List<Action<TArgs>> _handlers = new List<Action<TArgs>>();

        public void Subscribe(Action<TArgs> handler)
        {
            lock (_handlers)
                _handlers.Add(handler);
        }

        public void Publish(TArgs args)
        {
            Action<TArgs>[] handlers;
            // Handlers are copied under the lock and called outside it, so a handler may Subscribe
            // during Publish; the new handler runs from the next Publish. A handler that throws
            // stops the remaining ones, and the exception reaches the publisher.
            lock (_handlers)
                handlers = _handlers.ToArray();
            foreach (var handler in handlers)
                handler(args);
        }
    }
}
