using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 程序内的事件通道: 各命令向 <see cref="AppEvent"/> 发布消息(提示文字或要执行的对象)
    /// </summary>
    public static class EventAggregatorStore
    {
        private static readonly AppEventChannel appEvent = new AppEventChannel();

        /// <summary>
        /// 程序级事件
        /// </summary>
        public static AppEventChannel AppEvent
        {
            get { return appEvent; }
        }

        /// <summary> 按事件类型取通道：各类事件都走程序级事件通道 </summary>
        public static EventAggregatorChannels EventAggregator { get; } = new EventAggregatorChannels();
    }

    /// <summary> 按事件类型取的发布通道 </summary>
    public class EventAggregatorChannels
    {
        public AppEventChannel GetEvent<TEvent>()
        {
            return EventAggregatorStore.AppEvent;
        }
    }

    /// <summary>
    /// 一个发布/订阅通道
    /// </summary>
    public class AppEventChannel
    {
        /// <summary>
        /// 发布时通知的订阅者
        /// </summary>
        public event Action<object> Published;

        /// <summary>
        /// 交给订阅者; 没有订阅者时, 文字消息提示给用户
        /// </summary>
        public void Publish(object payload)
        {
            Action<object> handler = this.Published;
            if (handler != null)
                handler(payload);
            else if (payload is string)
                MessageBox.Show((string)payload);
        }
    }
}
