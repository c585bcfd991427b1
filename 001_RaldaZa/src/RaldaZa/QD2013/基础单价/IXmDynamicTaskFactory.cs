/*
 * Builds dynamic task items for a project item, given an observer and a limit that defaults to 5.
 */
using System.Collections.Generic;

using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价 {
    public interface IXmDynamicTaskFactory {
        IEnumerable<XmDynamicTaskItem> CreateXmTaskItem(XmItem xmItem, ITaskAddObs obs, int limit = 5);
    }
}
