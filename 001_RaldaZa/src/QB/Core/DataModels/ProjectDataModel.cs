/*
 * A Project paired with its file path and a selection flag. The setters assign directly and raise
 * no BindableBase change notification.
 */
using QB.Fx;
using QB.Main.Modules.Domain;
using System;

namespace QB.Core.DataModels
{
    [Serializable]
    public class ProjectDataModel : BindableBase
    {
        private string _filePath;
        private Project _project;

        public Project Project { get => _project; set => _project = value; }
        public string FilePath { get => _filePath; set => _filePath = value; }
        public bool IsSelect { get; set; }
    }
}
