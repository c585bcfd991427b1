using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 抽象备忘录类,想要进行数据备份和恢复的对象一般需要由此类派生。
    /// </summary>
    public abstract class BaseRecall : IDisposable
    {
        /// <summary>
        /// 存储状态
        /// </summary>
        protected abstract void Store();
        /// <summary>
        /// 加载存储状态
        /// </summary>
        protected abstract void ReCall();

        /// <summary>
        /// Starts null, and because the class is abstract only a derived instance can be stored
        /// here.
        /// </summary>
        private static BaseRecall _BaseRecall;
    }
}
