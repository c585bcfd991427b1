/*
 * Keeps one process-wide record keeper per item id. Callers record a change under a guid through
 * it, and the change runs at once.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 按清单项（ID）记下交给它的改动：CreateMemento 记下改动（按 guid）并执行之
    /// </summary>
    public class SetMementoCaretaker
    {
        /// <summary>
        /// All threads share this map, and GetCaretaker locks it. Nothing here removes entries, so
        /// a keeper lives as long as the process.
        /// </summary>
        private static readonly Dictionary<string, SetMementoCaretaker> _caretakers = new Dictionary<string, SetMementoCaretaker>();

        /// <summary> 清单项 id 的记录者（没有时新建） </summary>
        public static SetMementoCaretaker GetCaretaker(string id)
        {
            lock (_caretakers)
            {
                SetMementoCaretaker caretaker;
                // A null id is filed under the empty string, so null and "" share one keeper.
                if (!_caretakers.TryGetValue(id ?? string.Empty, out caretaker))
                    _caretakers[id ?? string.Empty] = caretaker = new SetMementoCaretaker();
                return caretaker;
            }
        }

        /// <summary> 记下的改动，按其 guid </summary>
        public Dictionary<Guid, Action> Actions { get; } = new Dictionary<Guid, Action>();

        /// <summary> 记下改动 action 并执行之 </summary>
        public void CreateMemento(Guid guid, Action action)
        {
            // The action is stored before it runs, so it stays recorded even if it throws. A
            // repeated guid replaces the earlier action.
            Actions[guid] = action;
            action();
        }
    }
}
