/*
 * Contract for running work on the workspace, each call returning a bool. Actions can be run as
 * objects, synchronously or asynchronously, by group name, or as a function with an async flag;
 * elements can be changed, added, deleted or moved.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    public interface IRuner
    {
        bool PerformAction(IWorkspaceAction action);

        bool PerformActionAsync(IWorkspaceAction action);

        bool PerformAction(Func<IDocumentWorkspace, IHistoryMemento> actionFunc, bool isAsync);

        bool PerformElementChange<TElement>(TElement element, Action<TElement> func, bool isPropValue = true) where TElement : Element;

        bool PerformElementChange<TElement>(TElement element, Func<TElement, ElementChangeState> func, bool isPropValue = true) where TElement : Element;

        bool PerformElementAdd(Element element);

        bool PerformElementAdd(Func<Element> addFunc);

        bool PerformElementDelete(Element e);

        bool PerformElementDelete(IEnumerable<Element> elements);

        bool PerformElementMoveTo(Element e, int step);

        /// <summary>
        /// The three PerformElementChange overloads differ only in what the delegate returns:
        /// nothing, an ElementChangeState, or a bool.
        /// </summary>
        bool PerformElementChange<TElement>(TElement element, Func<TElement, bool> func, bool isPropValue = true) where TElement : Element;

        bool PerformAction(string goupName);
    }
}
