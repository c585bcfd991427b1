/*
 * Fills summary codes in the background through ClhzFill._FillClhzByWHZDZJM, reporting progress as
 * it goes. The memento is returned at once, but it gets its command, actions and before and after
 * documents only in the completed handler. That handler clones the selected document, adds every
 * summary row to the clone, and keeps the display memento list so it can be put back.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Windows;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.补充编码")]
    public class 补充编码 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            SingleCmdMemento memento = new SingleCmdMemento();
            System.ComponentModel.PropertyChangedEventHandler updatepropertychanged = (_0, __) =>
            {
                BkClhzOptionWindow win = _0 as BkClhzOptionWindow;
                // Progress is calculated items over all items: 30 of 120 gives 0.25, reported as
                // 25 together with a count message.
                float progress = (float)win.CalcedItemCount / (float)win.AllItemCount;
                win.BackgroundWorker.ReportProgress((int)(progress * 100), $"共统计{win.AllItemCount}条信息，正在统计，当前统计第{win.CalcedItemCount}条信息。");

            };
            System.ComponentModel.RunWorkerCompletedEventHandler completed = (_, __) =>
            {
                // The display memento list is captured before the clone is made, assigned back
                // after the rows are added, and assigned again on undo.
                List<DisplayMemento> displayMementos = workspace.DisplayMementoManager.Mementos;
                workspace.Count_Value = 0;
                memento.Command = this;
                Document project = workspace.SelectedObject as Document;
                var new_project = project.Clone();
                foreach (var item in ClhzModel.ListItem)
                {
                    new_project.Clhz.Add(item);

                }
                workspace.DisplayMementoManager.Mementos = displayMementos;
                // Redo reruns the command, which starts a new background fill, then empties this
                // clone's Clhz and gives it a new, empty ClhzPartition.
                memento.RedoAction = (ref ApplyCommand e) =>
                {
                    e.Data = memento.Command.PerformAction(e.Workspace);
                    new_project.Clhz.Clear();
                    new_project.ClhzPartition = new Nodes();
                };
                memento.Object_pre = project;
                memento.Object_after = new_project;
                memento.Text = Text;
                // Undo copies CLZB from the clone only when the original's CLZB is not null,
                // restores the display mementos and reselects the original document.
                memento.UndoAction = (GlobalBasePath, h) =>
                {
                    if (project.CLZB != null)
                        project.CLZB = new_project.CLZB;
                    workspace.DisplayMementoManager.Mementos = displayMementos;
                    workspace.SelectedObjectChanged(project);
                };

            };
            ClhzFill._FillClhzByWHZDZJM(ClhzModel, workspace, updatepropertychanged, completed);
            return memento;
        }
    }
}
