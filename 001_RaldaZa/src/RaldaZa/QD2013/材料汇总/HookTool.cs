/*
 * One shared HookTool holds a single ViewCache, which is a name-to-object store. Set and Get both
 * lock the inner dictionary, so calls from several threads do not interleave.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 命令与其打开的对话框之间传递数据：命令把数据按名称放入当前视图的缓存，对话框从中读取
    /// </summary>
    public class HookTool
    {
        private static readonly HookTool _current = new HookTool();

        /// <summary> 程序中的唯一一个 </summary>
        public static HookTool CurrentHookTool
        {
            get { return _current; }
        }

        /// <summary> 当前视图的缓存 </summary>
        public ViewCache CurrentViewCache { get; } = new ViewCache();
    }

    /// <summary>
    /// 按名称存放的数据
    /// </summary>
    public class ViewCache
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary> 按名称放入数据；keepOld 为真且已有该名称的数据时不替换 </summary>
        public void Set(string name, object value, bool keepOld)
        {
            lock (_values)
            {
                // With keepOld true the first value under a name is kept: Set("a",1,true) and then
                // Set("a",2,true) leaves 1. With keepOld false the latest value wins.
                if (keepOld && _values.ContainsKey(name))
                    return;
                _values[name] = value;
            }
        }

        /// <summary> 该名称的数据；没有或类型不符时为 null </summary>
        public T Get<T>(string name) where T : class
        {
            lock (_values)
            {
                object value;
                // A value of another type reads as null, just like a missing name, so callers
                // cannot tell the two apart. Entries are never removed here.
                return _values.TryGetValue(name, out value) ? value as T : null;
            }
        }
    }
}
