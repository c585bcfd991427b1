/*
 * Builds the task steps for the marked sub-item quotas of a bill item by pushing three steps:
 * fetch the marked quotas, check material over-consumption, and match the pricing method. Each
 * step's Action is the Name of its handler, while Group, Checked and Obj keep their defaults.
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
    public class QdZyDyTaskFactory : IXmDynamicTaskFactory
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
            // ToList enumerates the stack from the top, so the returned order is QdZyDyParse,
            // QdZyDyMatch, then QDataGet, the reverse of the pushes below.
            var stk = new Stack<XmDynamicTaskItem>();

            stk.Push(new XmDynamicTaskItem()
            {
                Caption = "查找清单的子目标记定额...",
                Action = QDataGet.Name,
            });

            stk.Push(new XmDynamicTaskItem()
            {
                Caption = "查找子目定额材料超消耗...",
                Action = QdZyDyMatch.Name,
            });

            stk.Push(new XmDynamicTaskItem()
            {
                Caption = "查找子目定额组价方式匹配",
                Action = QdZyDyParse.Name,
            });

            return stk.ToList();
        }
    }
}
