using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// The check windows open beside the filing dialogs, each under the name of the check class it shows; a dialog
    /// closing saves the one it belongs to. None is registered unless a check window adds itself.
    /// </summary>
    public class ProjectModel
    {
        private static readonly ProjectModel _instance = new ProjectModel();

        public static ProjectModel Instance
        {
            get { return _instance; }
        }

        public List<CheckInterfaceItem> CheckInterface { get; } = new List<CheckInterfaceItem>();
    }

    /// <summary>A check window and the name of its check class.</summary>
    public class CheckInterfaceItem
    {
        public string CheckClassName { get; set; }
        public ICheckForm checkForm { get; set; }
    }

    /// <summary>A check window that keeps what was checked.</summary>
    public interface ICheckForm
    {
        void Save();
    }
}
