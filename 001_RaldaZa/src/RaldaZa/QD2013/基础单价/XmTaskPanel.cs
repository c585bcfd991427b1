/*
 * Shows a project item's dynamic tasks in a list and runs a task's action when the user checks its
 * row. Band must be called first: it stores the item, maps the columns to the task's caption,
 * group and action, wires the check handler and workspace messages, and runs a first refresh.
 * RefeshTaskItems clears the list, builds the tasks through XmDynamicTaskHelper and hands them to
 * a workspace work, whose reported items become rows. Every list change is posted to the UI thread
 * through synchronizationContext, and a flag keeps refreshes from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrightIdeasSoftware;
using RaldaZa.QD2013.工程概况.Common;
using RaldaZa.Framework;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价
{
    partial class XmTaskPanel : BaseDynamicPanel
    {
        public XmTaskPanel()
        {
            InitializeComponent();
        }

        RaldaZa.QD2013.Model.XmItem _xmItem;
        /// <summary>
        /// Uses the item stored by Band, so calling it before Band throws a NullReferenceException.
        /// </summary>
        public override void BandActions()
        {
            _xmItem.Document.Workspace.SendMessage("刷新项目界面", null);
        }

        public void Band(RaldaZa.QD2013.Model.XmItem xmItem)
        {
            _xmItem = xmItem;

            // The getters cast with as, so every row object must be an XmDynamicTaskItem; any
            // other object yields null and the property read throws.
            olvColumnProblem.AspectGetter = (rowObject) =>
            {
                var st = rowObject as XmDynamicTaskItem;
                return st.Caption;
            };

            olvColumnGruop.AspectGetter = (rowObject) =>
            {
                var st = rowObject as XmDynamicTaskItem;
                return st.Group;
            };

            olvColumnAction.AspectGetter = (rowObject) =>
            {
                var st = rowObject as XmDynamicTaskItem;
                return st.Action;
            };



            lvTasks.AllColumns.ForEach((c) => { if (c != null) c.Invalidate(); });

            // Unchecking only clears the flag and redraws the row, while checking sets the flag
            // and sends the task's action, so nothing the action did is undone on uncheck.
            lvTasks.ItemChecked += new ItemCheckedEventHandler(
                delegate (object sender, ItemCheckedEventArgs e)
                {
                    var olvItem = e.Item as OLVListItem;
                    // Rows that are not OLV items, or that carry no task, are ignored.
                    var item = olvItem == null ? null : olvItem.RowObject as XmDynamicTaskItem;
                    if (item == null) return;
                    if (!e.Item.Checked)
                    {
                        item.Checked = false;
                        lvTasks.RefreshObject(item);
                        return;
                    }
                    item.Checked = true;
                    DoAddTaskActionItem(item);
                });

            // Disabled here; RefeshTaskItems turns it back on when its work has ended.
            btnRefesh.Enabled = false;

            RefeshTaskItems();

            //增加预览后的撤销注册
            _xmItem.Document.Workspace.SubscribeCommand(
              new CxCommand
              {
                  ChangeAction = () => { RefeshTaskItems(); },
                  BackAction = () => { RefeshTaskItems(); },
                  ShowMessageBoxAction = () => { return string.Format("刷新{0}工程任务", _xmItem.Name); }
              });

            _xmItem.Document.Workspace.ClearSubscribeCommand(
                new CxCommand
                {
                    ChangeAction = () => { RefeshTaskItems(); },
                    BackAction = () => { RefeshTaskItems(); },
                    ShowMessageBoxAction = () => { return string.Format("刷新{0}工程任务", _xmItem.Name); }
                });

            //项目刷新任务面板
            _xmItem.Document.Workspace.AcceptMessage += new RaldaZa.Framework.MessageEvent(
              (s, e) =>
              {
                  // One message starts a refresh; the other only re-enables the refresh button.
                  if (e.Message == "刷新工程任务") RefeshTaskItems();
                  if (e.Message == "计算后刷新工程任务") { btnRefesh.Enabled = true; }
              });
        }

        /// <summary>
        /// 1 while a refresh is running and 0 otherwise.
        /// </summary>
        int _refeshLock = 0;
        public void RefeshTaskItems()
        {
            // The flag blocks re-entry until the started work has ended, however it ends.
            if (_refeshLock == 1) return;
            _refeshLock = 1;

            // tasks only collects what the callback reports; the view itself is filled row by row.
            var tasks = new List<XmDynamicTaskItem>();
            // The clear is posted before any row, so on an in-order context such as the WinForms
            // one it runs ahead of the rows this pass adds.
            synchronizationContext.Post(
                 (o) =>
                 {
                     lvTasks.SetObjects(new List<XmDynamicTaskItem>());
                 },
                null);

            var taskfactory = new XmDynamicTaskHelper();

            // Each reported item is kept and posted as one new row, so rows appear as the work
            // reports them rather than all at once.
            taskfactory.AddTaskItem = (item) =>
            {
                tasks.Add(item);
                synchronizationContext.Post(
                   (o) =>
                   {
                       lvTasks.AddObject(item);
                   },
                  null);
            };
            // The built items are handed to the work; the list view is filled only through the
            // callback, not from this result directly.
            var objects = taskfactory.BuildTasks(_xmItem);
            // Start returns at once. The lock is released and the button enabled on the UI thread
            // once the work has ended, after the rows it posted, whether it ran through or failed.
            var work = _xmItem.Document.Workspace.CallWork("完成工程任务", objects, taskfactory.OnAddTaskItem);
            // The continuation is attached before Start, so it is in place however soon the work
            // ends.
            work.ContinueWith(t => synchronizationContext.Post((o) => { _refeshLock = 0; btnRefesh.Enabled = true; }, null));
            work.Start();
        }

        private void btnRefesh_Click(object sender, EventArgs e)
        {
            // A click during a running refresh does nothing, because the lock makes
            // RefeshTaskItems return.
            RefeshTaskItems();
        }

        private void DoAddTaskActionItem(XmDynamicTaskItem item)
        {
            // The action name is sent as the message and Obj as its argument.
            _xmItem.Document.Workspace.SendMessage(item.Action, item.Obj);
            // The extra thread only posts the row refresh, so the redraw is queued on the UI
            // thread and runs after this check handler has returned.
            new System.Threading.Thread
                (
                 new System.Threading.ThreadStart(
                        delegate()
                        {
                            synchronizationContext.Post(
                            (o) =>
                            {
                                lvTasks.RefreshObject(item);
                            },
                            null);
                        }
                  )
                  ).Start();
        }

        /// <summary>
        /// The UI thread's context (taken when the panel is made), through which the task list is changed.
        /// </summary>
        private readonly System.Threading.SynchronizationContext synchronizationContext =
            System.Threading.SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
    }
}
