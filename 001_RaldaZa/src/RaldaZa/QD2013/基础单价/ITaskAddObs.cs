/*
 * Receives each dynamic task item as it is added.
 */
namespace RaldaZa.QD2013.基础单价 {
    public interface ITaskAddObs {
        void OnAddTaskItem(XmDynamicTaskItem taskItem);
    }
}
