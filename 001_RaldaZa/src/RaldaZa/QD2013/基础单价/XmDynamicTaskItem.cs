/*
 * Holds one dynamic task row: the caption and group shown in the task list, whether the user has
 * checked it, the action name to run, and the object that action works on. The properties read and
 * write their fields without checks, so the strings start as null and Checked as false.
 */
using System;

namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 动态任务子目项
    /// </summary>
    public class XmDynamicTaskItem
    {
        private string _caption;//名称
        private string _group;//所属分组
        private bool _checked;//是否被用户选择
        /// <summary>
        /// The task panel sends this value as a workspace message name, with Obj as its argument,
        /// when the row is checked.
        /// </summary>
        private string _action;//需要执行的动作
        private string _obj;//需要参与的对象

        /// <summary>
        /// 显示子目的名称
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// 动态任务子目所属的分组
        /// </summary>
        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        /// <summary>
        /// 是否被用户选择
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        /// <summary>
        /// 需要做的动作
        /// </summary>
        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// 需要动作所执行的目标对象
        /// </summary>
        public string Obj
        {
            get { return _obj; }
            set { _obj = value; }
        }
    }
}
