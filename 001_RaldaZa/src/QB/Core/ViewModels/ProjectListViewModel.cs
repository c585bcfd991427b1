/*
 * Backs the project list dialog, holding the projects, one current project, a separate
 * multi-selection and commands assigned from outside. The selection helpers keep SelectedProjects
 * free of duplicates, and the file helpers return the chosen .cxw path, or an empty string on
 * cancel, for the caller to act on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Input;
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Main.Modules.Domain;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;


namespace QB.Core.ViewModels
{
    [Export]
    [ComVisible(false)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Serializable]
    public class ProjectListViewModel : ViewModel<IProjectListView>
    {
      

        #region properties

        public ProjectDataModel SelectedProject { get; set; }
        /// <summary>
        /// Must be assigned before AddSelectedProject or RemoveSelectedProject is called, since
        /// both use it directly.
        /// </summary>
        public ObservableCollection<ProjectDataModel> SelectedProjects { get; set; }
        public ObservableCollection<ProjectDataModel> Projects { get; set; }
        public System.ComponentModel.ICollectionView  MyView { get; set; }
        public bool IsOverdueChecked { get; set; }
        public bool IsStateChecked { get; set; }

        public bool IsBuildingTypeChecked { get; set; }


        #region Command

        public System.Windows.Input.ICommand OpenProjectCommand { get; set; }
        public ICommand NewProjectCommand { get; set; }
        public System.Windows.Input.ICommand DeleteProjectCommand { get; set; }

        public System.Windows.Input.ICommand HelpCommand { get; set; }
        public System.Windows.Input.ICommand EditProjectCommand { get; set; }
        public System.Windows.Input.ICommand CancelCommand { get; set; }

        public System.Windows.Input.ICommand ExportCommand { get; set; }
        public System.Windows.Input.ICommand ImportCommand { get; set; }
        #endregion

        #endregion

        #region public method
        public bool ShowDialog(object owner)
        {
            // Passes the view's own bool result straight through.
            return View.ShowDialog(owner);
        }
        public void Close()
        {
            View.Close();
        }

        public void OpenExcelProject()
        {

        }

        public void AddSelectedProject(ProjectDataModel project)
        {
            // Contains uses the project's equality, so adding the same project twice keeps one
            // entry; IsSelect is not changed here.
            if (!SelectedProjects.Contains(project))
            {
                SelectedProjects.Add(project);
            }
        }

        public void RemoveSelectedProject(ProjectDataModel project)
        {
            if (SelectedProjects.Contains(project))
            {
                SelectedProjects.Remove(project);
                // Cleared only when the project was actually in the list; a project outside it
                // keeps its IsSelect value.
                project.IsSelect = false;
            }
        }

        public String ShowExportDialog()
        {
            SaveFileDialog saveFile=new SaveFileDialog();
            saveFile.DefaultExt = "*.cxw";
            
            // The filter's display text and pattern are both *.cxw, so the dialog lists only that
            // extension.
            saveFile.Filter ="*.cxw|*.cxw";
            var result = saveFile.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                return saveFile.FileName;
            }
            // An empty string, not null, signals cancel, so callers should test with
            // String.IsNullOrEmpty.
            return String.Empty;
        }

        public String ShowImportDialog()
        {

            // An OpenFileDialog with the same .cxw filter; by default it accepts only an existing
            // file, and cancel again yields String.Empty.
            OpenFileDialog saveFile = new OpenFileDialog();
            saveFile.DefaultExt = "*.cxw";
            saveFile.Filter = "*.cxw|*.cxw";
            var result = saveFile.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                return saveFile.FileName;
            }
            return String.Empty;
            
        }

        #endregion
    }
}
