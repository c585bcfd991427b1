/*
 * Gathers the dynamic tasks of a project item and relays tasks reported later. BuildTasks asks
 * QdZyDyTaskFactory and then QdTzDyTaskFactory whether the item needs their tasks, and appends the
 * steps of each one it does. As the ITaskAddObs handed to those factories, the helper forwards
 * every OnAddTaskItem call to the AddTaskItem callback.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 项目动态任务帮助功能类
    /// </summary>
    public class XmDynamicTaskHelper : ITaskAddObs
    {
        /// <summary>
        /// 新动态任务项增加后要做的事
        /// </summary>
        public Action<XmDynamicTaskItem> AddTaskItem { get; set; }

        private void DoBuildByFactory(List<XmDynamicTaskItem> taskItems, XmItem xmItem, IXmDynamicTaskFactory factory)
        {
            // The helper passes itself as the observer and leaves limit at its default of 5.
            var addItems = factory.CreateXmTaskItem(xmItem, this);
            taskItems.AddRange(addItems);
        }


        /// <summary>
        /// 生成项目任务项
        /// </summary>
        /// <param name="xmItem">项目项</param>
        /// <returns>生成的任务项</returns>
        public IEnumerable<XmDynamicTaskItem> BuildTasks(XmItem xmItem)
        {
            var taskItems = new List<XmDynamicTaskItem>();

            var factorys = new List<IXmDynamicTaskFactory>();

            factorys.Add(new QdZyDyTaskFactory());
            factorys.Add(new QdTzDyTaskFactory());

            foreach (var f in factorys)
            {
                // Example: if the item accepts both factories, the result has six items, the three
                // sub-item steps followed by the three assembled-quota steps; if it accepts
                // neither, the list is empty.
                if (xmItem.IsNeedAddTasks(f))
                {
                    DoBuildByFactory(taskItems, xmItem, f);
                }
            }
            return taskItems;
        }

        /// <summary>
        /// 添加任务项
        /// </summary>
        /// <param name="taskItem">任务项</param>
        public void OnAddTaskItem(XmDynamicTaskItem taskItem)
        {
            // With no callback set, the reported item is dropped.
            if (AddTaskItem != null) AddTaskItem(taskItem);
        }
    }
}
