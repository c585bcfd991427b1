namespace RaldaZa.QD2013
{
    public partial class DocumentWorkspace
    {
        /// <summary>
        /// The data model of the view the workspace works in now, set by that view; null when it has
        /// none.
        /// </summary>
        public object CurrentData { get; set; }

        /// <summary> 工作区记下的显示状态 </summary>
        public DisplayMementoManager DisplayMementoManager { get; } = new DisplayMementoManager();

        /// <summary> 工作区的计数（后台汇总开始时清零） </summary>
        public int Count_Value { get; set; }

        /// <summary> 工作区所选的对象：其工程 </summary>
        public object SelectedObject
        {
            get { return this.Document; }
        }

        /// <summary> 重新选定工程：材料汇总页按汇总项现在的值重新显示 </summary>
        public void SelectedObjectChanged(object selected)
        {
            var model = this.CurrentData as RaldaZa.QD2013.材料汇总.ClhzDataModel;
            if (model != null)
                model.UpdateDataSource();
        }
    }

    /// <summary> 一行的显示状态 </summary>
    public class DisplayMemento
    {
        public object Element { get; set; }
        public bool Expanded { get; set; }
        public bool Focused { get; set; }
    }

    /// <summary> 工作区记下的各行显示状态 </summary>
    public class DisplayMementoManager
    {
        public System.Collections.Generic.List<DisplayMemento> Mementos { get; set; } = new System.Collections.Generic.List<DisplayMemento>();
    }
}
