/*
 * Holds navigation callbacks and the static helpers that panes use to reach the active workspace.
 * NavigationEventManager keeps one entry per handler and source pair. Registering an entry runs it
 * at once, and Execute(source) later reruns every entry for that source. RunTimeCallBackService
 * exposes one shared manager, finds items by code, and returns the current item and ration. It
 * also writes a quantity either on the current item or into one of its Works rows.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 导航事件所查的数据
    /// </summary>
    public enum QuerySource
    {
        清单,
        定额,
        取费专业
    }

    /// <summary>
    /// 一个导航事件：查某种数据时调用的处理
    /// </summary>
    public class NavigationEvent
    {
        public NavigationEvent(Action<QuerySource> handler, QuerySource source)
        {
            Handler = handler;
            Source = source;
        }

        public Action<QuerySource> Handler { get; private set; }

        public QuerySource Source { get; private set; }

        public void Execute()
        {
            // A null handler makes Execute do nothing.
            if (Handler != null)
                Handler(Source);
        }
    }

    /// <summary>
    /// 导航事件的登记：同一处理只登记一次
    /// </summary>
    public class NavigationEventManager
    {
        private readonly List<NavigationEvent> _events = new List<NavigationEvent>();

        /// <summary>
        /// 登记事件（同一处理与数据已登记时换成新的）并执行它
        /// </summary>
        public void AddAndExecuteEvent(NavigationEvent navigationEvent)
        {
            // Handlers compare by delegate equality: the same method on the same target replaces
            // its old entry. A lambda that captures a new closure on each call may not compare
            // equal, and then adds another entry.
            _events.RemoveAll(p => p.Handler == navigationEvent.Handler && p.Source == navigationEvent.Source);
            _events.Add(navigationEvent);
            // The handler runs synchronously, after it has been registered.
            navigationEvent.Execute();
        }

        /// <summary>
        /// 执行登记的 source 事件
        /// </summary>
        public void Execute(QuerySource source)
        {
            // ToArray takes a snapshot, so handlers may register events during the loop. Those new
            // events run only on a later call.
            foreach (NavigationEvent navigationEvent in _events.ToArray())
                if (navigationEvent.Source == source)
                    navigationEvent.Execute();
        }
    }

    /// <summary>
    /// 导航窗格运行时调用的工作区服务
    /// </summary>
    public static class RunTimeCallBackService
    {
        /// <summary>
        /// One manager is shared by the whole process.
        /// </summary>
        private static readonly NavigationEventManager _xtNavigationEventManager = new NavigationEventManager();

        public static NavigationEventManager XtNavigationEventManager
        {
            get { return _xtNavigationEventManager; }
        }

        /// <summary>
        /// 工作区当前单位工程中编号为 shdm 的第一项；没有时为 null
        /// </summary>
        public static object ScdeNode(IDocumentWorkspace workspace, string shdm)
        {
            GcCatalog catalog = workspace == null ? null : workspace.ActiveCatalog;
            return catalog == null ? null : Find(catalog.XmItems, shdm);
        }

        private static XmItem Find(XmList items, string shdm)
        {
            if (items == null)
                return null;
            foreach (XmItem item in items)
            {
                // A deleted item is skipped together with all its children, because recursion
                // happens only after this check.
                if (item.Deleted)
                    continue;
                if (item.BH == shdm)
                    return item;
                // The search is depth-first, so an item's descendants are searched before its
                // later siblings. The first pre-order match is returned, compared exactly with ==.
                XmItem found = Find(item.XmItems, shdm);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// 工作区当前的清单（最近成为当前的项）；没有时为 null
        /// </summary>
        public static object GetCurentQd(清单定额导航.清单指引.XmWorkspace workspace)
        {
            // The result is typed object. SetValueBills uses "as", so anything that is not an
            // XmItem counts as no current item.
            return workspace == null ? null : workspace.CurrentItem;
        }

        /// <summary>
        /// 工作区当前的定额行；没有时为 null
        /// </summary>
        public static 清单定额导航.清单指引.XmStringColumnItem GetCurentRation(清单定额导航.清单指引.XmWorkspace workspace)
        {
            return workspace == null ? null : workspace.CurrentRation;
        }

        /// <summary>
        /// 把工程量 exp 写到当前清单第 workIndex 个工作内容（小于 0 时写到清单本身的工程量）；结果为写入的工程量
        /// </summary>
        public static decimal SetValueBills(清单定额导航.清单指引.XmWorkspace workspace, string exp, int workIndex)
        {
            XmItem qd = GetCurentQd(workspace) as XmItem;
            // The expression is evaluated before the null check, so its value is returned even
            // when no item is current.
            decimal value = (decimal)清单定额导航.清单指引.XmModelUtility.GetGclBds(exp);
            if (qd == null)
                return value;
            // Any index out of range, not only a negative one, writes SL. Example: workIndex 3
            // with two Works rows sets SL.
            if (workIndex < 0 || workIndex >= qd.Works.Count)
            {
                qd.SL = (double)value;
                return value;
            }
            // Cell 5 of the row receives both the formula text and the encoded value.
            qd.Works[workIndex][5].Attributes["Formula"] = exp;
            qd.Works[workIndex][5].Value = 清单定额导航.清单指引.Notations.EncodeAttributeFulltemFromPan((double)value);
            return value;
        }

        /// <summary>
        /// 把工程量 value 写到当前清单本身；结果为写入的工程量
        /// </summary>
        public static decimal SetValueBills(清单定额导航.清单指引.XmWorkspace workspace, double value)
        {
            // The number is turned into an expression string and sent through the index -1 path,
            // so it is re-evaluated from that string.
            return SetValueBills(workspace, 清单定额导航.清单指引.XmModelUtility.GetGclBds(value), -1);
        }

        /// <summary>
        /// Another single instance shared by the whole process.
        /// </summary>
        private static readonly 清单定额导航.清单指引.ExpansionViewInvokeManager _expansionViewInvokeManager = new 清单定额导航.清单指引.ExpansionViewInvokeManager();

        /// <summary>
        /// 窗格之间调用动作的管理
        /// </summary>
        public static 清单定额导航.清单指引.ExpansionViewInvokeManager ExpansionViewInvokeManager
        {
            get { return _expansionViewInvokeManager; }
        }
    }
}
