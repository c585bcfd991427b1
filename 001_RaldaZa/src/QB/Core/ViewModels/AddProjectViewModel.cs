/*
 * Backs the new-project dialog. Choosing a template copies its name and location into the dialog,
 * and each name without a dot is pushed to the application-wide file name with an .xty extension.
 * Ok accepts only a non-empty name, raises an ok flag, closes the view, and Showdialog returns the
 * result that Close captured from that flag.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows.Input;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Main.Modules.Domain;

namespace QB.Core.ViewModels
{
    [Export]
    [ComVisible(false)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Serializable]
    public class AddProjectViewModel : ViewModel<IAddProjectView>
    {
        private ObservableCollection<ProjectTemplate> _projectTempaltes;
        private ProjectTemplate _selectedTemplate;
        private string _projectName;
        private bool _canEditing;
        private bool _dialogResult;
        private bool _ok;

        public Project Project { get; set; } 
        public ObservableCollection<ProjectTemplate> ProjectTemplates
        {
            get { return _projectTempaltes; }           
        }

        public ProjectTemplate SelectedTemplate 
        {
            get { return _selectedTemplate; }
            set { _selectedTemplate = value;
            // A null selection leaves ProjectName and Location unchanged; assigning through the
            // ProjectName setter also updates the shared file name.
            if (_selectedTemplate!=null)
            {
                ProjectName = _selectedTemplate.Name;
                Location = _selectedTemplate.Location;
            }

            }
        }
        public string ProjectName 
        {
            get{ return _projectName;} 
            set{ _projectName = value;
            // Example: "Bridge" stores "Bridge.xty", while "Bridge.v2" or an empty name leaves the
            // earlier file name in place.
            if (!String.IsNullOrEmpty(_projectName)&&!_projectName.Contains("."))
            {
                QBApplication.Instance.SetFileName(_projectName + ".xty");

            }
            }
        }
        /// <summary>
        /// Reads back whatever QB's application state last stored, which may have been set outside this dialog.
        /// </summary>
        public string FileName { get { return QBApplication.Instance.GetFileName(); }
        }
        public string Location { get; set; }

        public bool CanEditing 
        {
            get { return _canEditing; }
            set
            {
                _canEditing = value;
            }
        }
        public string Title { get; set; }

        public ICommand OkCommand { get; set; }

        public ICommand BroswerCommand { get; set; }
        public void Close()
        {
            // _ok is raised only by Ok and never cleared, so a close before any Ok yields false.
            _dialogResult = _ok;
            View.Close();
        }

        public bool Showdialog(Object owner)
        {
            View.ShowDialog(owner);
            return _dialogResult;
        }

        public void Ok()
        {
             
            // An empty name leaves the dialog open and the result false.
            if (string.IsNullOrEmpty(ProjectName)) return;
            CanEditing = true;
            _ok = true;
            Close();

            // Runs after Close; it fills the file name only when the application holds none yet,
            // as after a name containing a dot, and then stores the name without the .xty
            // extension.
            if (string.IsNullOrEmpty(QBApplication.Instance.GetFileName()))
            {
                QBApplication.Instance.SetFileName(ProjectName);
            } 

        }

        public void Broswer()
        {
            System.Windows.Forms.FolderBrowserDialog path = new System.Windows.Forms.FolderBrowserDialog();
            if ((path.ShowDialog() == System.Windows.Forms.DialogResult.OK))
            {
                Location = (path.SelectedPath + "\\");
            }
        }
    }
}
