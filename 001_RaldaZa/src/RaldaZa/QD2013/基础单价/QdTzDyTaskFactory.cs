/*
 * Builds the task steps for the assembled quotas of a bill item by pushing three steps: fetch the
 * assembled quotas, check material over-consumption, and match the pricing method. Each step is an
 * XmDynamicTaskItem whose Action is the Name of that step's handler, while Group, Checked and Obj
 * keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.GcFindEngine;

namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 清单安装包的组装/拆分定额任务创建工厂
    /// </summary>
    public class QdTzDyTaskFactory : IXmDynamicTaskFactory
    {
        /// <summary>
        /// 生成项目的动态任务项
        /// </summary>
        /// <param name="xmItem">项目项</param>
        /// <param name="obs">接口</param>
        /// <param name="limit">任务项上限</param>
        /// <returns>生成的新动态任务项</returns>
        public IEnumerable<XmDynamicTaskItem> CreateXmTaskItem(XmItem xmItem, ITaskAddObs obs, int limit = 5)
        {
            // The stack reverses the push order because ToList enumerates from the top, so the
            // result is the QdTzDyParse step, then QdTzDyMatch, then QDataGet.
            var stk = new Stack<XmDynamicTaskItem>();
            stk.Push(new XmDynamicTaskItem()
            {
                Caption = "查找清单的组装定额...",
                Action = QDataGet.Name,
            });

            stk.Push(new XmDynamicTaskItem()
            {
                Caption = "查找组装定额材料超消耗...",
                Action = QdTzDyMatch.Name,
            });

            stk.Push(new XmDynamicTaskItem()
            {
                Caption = "查找组装定额组价方式匹配",
                Action = QdTzDyParse.Name,
            });

            return stk.ToList();
        }

    }
}
