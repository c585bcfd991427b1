/*
 * Keeps a back/forward navigation history of elements in two lists used as stacks, with the last
 * entry as the top. PushNewLocation records a visited element on BackwardStack. StepBackward and
 * StepForward move the top entry from one list to the other, so repeated steps walk the history
 * either way. Changed is raised after a step that moves an entry and after RemoveFromStack.
 * Dispose empties both lists, and Close detaches every handler.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    [Serializable]
    public class LocationStack : IDisposable
    {
        /// <summary>
        /// Backing delegate for Changed; Close sets it to null, which drops all handlers at once.
        /// </summary>
        private EventHandler _eventLocationChanged;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public LocationStack()
        {
            BackwardStack = new List<ElementLocation>();
            ForwardStack = new List<ElementLocation>();
        }

        /// <summary>
        /// 后退栈
        /// </summary>
        public List<ElementLocation> BackwardStack
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get;
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// 向前栈
        /// </summary>
        public List<ElementLocation> ForwardStack
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get;
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// 元素定位控制改变事件
        /// </summary>
        public event EventHandler Changed
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            add
            {
                _eventLocationChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            remove
            {
                _eventLocationChanged -= value;
            }
        }

        /// <summary>
        /// 控制改变事件
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void OnChanged()
        {
            // Handlers get this stack as sender and null rather than EventArgs.Empty as the event
            // argument.
            if (_eventLocationChanged != null)
                _eventLocationChanged(this, null);
        }

        /// <summary>
        /// 从栈中删除
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void RemoveFromStack(Element element)
        {
            // Removes every entry for the element from both lists, wherever it sits; Changed is
            // raised even when nothing matched.
            BackwardStack.RemoveAll(p => p.Element.Equals(element));

            ForwardStack.RemoveAll(p => p.Element.Equals(element));

            OnChanged();
        }

        /// <summary>
        /// 向前
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void StepForward()
        {
            // With an empty ForwardStack this does nothing and raises no event. E.g. Backward
            // [A,B] and Forward [C] become Backward [A,B,C] and Forward [].
            if (ForwardStack.Count > 0)
            {
                BackwardStack.Add(ForwardStack[ForwardStack.Count - 1]);
                ForwardStack.RemoveAt(ForwardStack.Count - 1);
                OnChanged();
            }
        }

        /// <summary>
        /// 向后
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void StepBackward()
        {
            // Moves the top of BackwardStack to ForwardStack, e.g. Backward [A,B,C] becomes [A,B]
            // with C now on Forward; an empty BackwardStack leaves both unchanged and raises
            // nothing.
            if (BackwardStack.Count > 0)
            {
                ForwardStack.Add(BackwardStack[BackwardStack.Count - 1]);
                BackwardStack.RemoveAt(BackwardStack.Count - 1);
                OnChanged();
            }
        }

        /// <summary>
        /// 控制定位
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void PushNewLocation(Element value)
        {
            // Find looks for an entry whose element equals value. If none is found, value is
            // compared with null and the element is pushed. If one is found, value is compared
            // with that entry's element, which blocks the push unless value.Deleted is set.
            // ForwardStack is left as it is and Changed is not raised here, and a null value
            // throws.
            if ((!value.Equals(BackwardStack.Find(p => p.Element.Equals(value)) == null ? (Element)null : BackwardStack.Find(p => p.Element.Equals(value)).Element))
             || value.Deleted
            )
            {
                BackwardStack.Add(new ElementLocation(value));
            }
        }

        /// <summary>
        /// 清空栈
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only the lists are emptied; subscribers stay attached until Close is called.
            BackwardStack.Clear();
            ForwardStack.Clear();
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Close()
        {
            _eventLocationChanged = null;
        }
    }
}
