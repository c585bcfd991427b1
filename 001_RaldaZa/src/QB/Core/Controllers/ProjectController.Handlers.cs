/*
 * Handles the project lifecycle (new, open, close, save, save as), the settings and evaluation
 * screens, and the help documents. A project lives in one zip entry, Constants.PROJECTDATA_ENTRY,
 * holding the project as JSON. OpenProject reads that entry back through the file service, and
 * SaveProject writes it. The Open, New and return-to-list commands call CloseProject first, which
 * may ask to save and can cancel the whole step. Each change of project updates the project
 * service's project, ProjectDirectory, BoolNewProject and the shell's project name together.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using QB.Core.Services;
using QB.Core.ViewModels;
using QB.Fx.Applications.Services;
using QB.Model;
using Project = QB.Main.Modules.Domain.Project;

namespace QB.Core.Controllers
{
    /// <summary>
    /// The project commands: 新建, 打开, 关闭, 保存, 另存为, the settings and evaluation screens, the
    /// documents of the program (操作手册, 版本说明, 单机锁说明) and 返回项目列表.
    /// </summary>
    partial class ProjectController
    {
        /// <summary>
        /// Both saving and loading use these settings. Shared references and loops in the project
        /// graph are therefore written once and restored as the same objects. Type names are
        /// written where the runtime type differs from the declared one.
        /// </summary>
        private static readonly JsonSerializerSettings ProjectJson = new JsonSerializerSettings
        {
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
            TypeNameHandling = TypeNameHandling.Auto,
        };

        /// <summary>Registers the project commands' state (nothing open yet).</summary>
        public void Initialize()
        {
            ProjectDirectory = null;
            _shellService.ProjectName = null;
        }

        /// <summary>Closes the open project (asking to save it); false when the user cancels.</summary>
        public bool CloseProject()
        {
            Project project = CurrentProject;
            if (project == null)
                return true;
            // Only a modified root brings up the question. A project without a DocumentRoot closes
            // without asking.
            if (project.DocumentRoot != null && project.DocumentRoot.DocumentInfo.IsModified)
            {
                // Null means cancel and keeps the project open. True saves first, and a cancelled
                // save dialog also cancels the close. False discards the changes.
                bool? save = _messageService.ShowQuestion(_shellService.ShellView, "项目已修改，是否保存？");
                if (save == null)
                    return false;
                if (save == true && !SaveProject(ProjectDirectory))
                    return false;
            }
            // The state is cleared only after the save question is settled, so a cancel leaves
            // everything as it was.
            _projectService.Project = null;
            ProjectDirectory = null;
            BoolNewProject = false;
            _shellService.ProjectName = null;
            return true;
        }

        /// <summary>A new empty project (a root with no documents) becomes the open one.</summary>
        public void NewDefault()
        {
            // With ProjectDirectory null, a later Save asks for a file name. BoolNewProject marks
            // that the project has no file yet.
            _projectService.Project = new Project { Name = "新建项目", DocumentRoot = new DocumentRoot() };
            ProjectDirectory = null;
            BoolNewProject = true;
            _shellService.ProjectName = CurrentProject.Name;
        }

        /// <summary>Closes the open project before the program ends.</summary>
        public void Shutdown()
        {
            CloseProject();
        }

        private void NewProject()
        {
            if (CloseProject())
                NewDefault();
        }

        /// <summary>Closing (and so opening another) is always offered; CloseProject asks to save a changed project.</summary>
        private bool CanClose()
        {
            return true;
        }

        private void Open()
        {
            FileDialogResult result = _fileDialogService.ShowOpenFileDialog(_shellService.ShellView, new[] { _fileType }, _fileType, null);
            // The open project is closed only after a valid file was picked, so dismissing the
            // dialog keeps it.
            if (result == null || !result.IsValid || !CloseProject())
                return;
            OpenProject(result.FileName);
        }

        /// <summary>Reads the project file (its data entry, JSON) and makes it the open project.</summary>
        public void OpenProject(string fileName)
        {
            // OpenProject does not close the current project itself; callers close it first.
            if (!_fileService.OpenZip(fileName, null))
            {
                _messageService.ShowError(_shellService.ShellView, "无法打开项目文件：" + fileName);
                return;
            }
            string json;
            using (Stream stream = _fileService.GetEntryStream(Constants.PROJECTDATA_ENTRY))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
                json = reader.ReadToEnd();
            // The entry is read to the end before the zip is closed.
            _fileService.CloseZip();
            Project project = JsonConvert.DeserializeObject<Project>(json, ProjectJson);
            // The path the file was opened from replaces any stored FileName. Save then writes
            // back to where the file now is.
            project.FileName = fileName;
            _projectService.Project = project;
            ProjectDirectory = fileName;
            BoolNewProject = false;
            _shellService.ProjectName = project.Name;
        }

        private void Close()
        {
            CloseProject();
        }

        private void Save()
        {
            if (CurrentProject != null)
                SaveProject(ProjectDirectory);
        }

        /// <summary>
        /// Passing null makes SaveProject show the save dialog even when the project already has a
        /// file.
        /// </summary>
        private void SaveAs()
        {
            if (CurrentProject != null)
                SaveProject(null);
        }

        /// <summary>
        /// Writes the open project to fileName (asked for when null): its data entry holds the project
        /// as JSON. False when no file was chosen.
        /// </summary>
        private bool SaveProject(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                FileDialogResult result = _fileDialogService.ShowSaveFileDialog(_shellService.ShellView, new[] { _fileType }, _fileType, CurrentProject.Name);
                if (result == null || !result.IsValid)
                    return false;
                fileName = result.FileName;
            }
            // IsModified is cleared before serializing, so the saved copy also carries false.
            CurrentProject.FileName = fileName;
            if (CurrentProject.DocumentRoot != null)
                CurrentProject.DocumentRoot.DocumentInfo.IsModified = false;
            // The project is serialized in memory and handed to the file service as the entry's
            // stream, along with passWord.
            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(CurrentProject, ProjectJson));
            using (var stream = new MemoryStream(data))
                _fileService.SaveEntryStream(stream, passWord, Constants.PROJECTDATA_ENTRY, fileName);
            ProjectDirectory = fileName;
            BoolNewProject = false;
            _shellService.ProjectName = CurrentProject.Name;
            return true;
        }

        private void ShowProjectSettings()
        {
            if (CurrentProject == null)
                return;
            var settings = new ProjectSettingsViewModel();
            settings.ShowDialog(_shellService.ShellView);
        }

        private void ShowZBSettings()
        {
            if (CurrentProject == null)
                return;
            ZBSettingsController.Initialize();
            ZBSettingsController.Run();
        }

        private void ShowTBSettings()
        {
            if (CurrentProject == null)
                return;
            // These two screens replace the shell's content view rather than opening a dialog.
            _shellService.ContentView = new TBSettingsLayoutViewModel().View;
        }

        private void ShowEvaluation()
        {
            if (CurrentProject == null)
                return;
            _shellService.ContentView = new EvaluationLayoutViewModel().View;
        }

        private void _showTmplateSettings()
        {
            _templateManageController.Initialize();
            _templateManageController.Run();
        }

        private void _returnProjectList()
        {
            // The start view is shown only when the close was not cancelled.
            if (CloseProject())
                _shellService.ContentView = _shellService.StartView;
        }

        private void NewOperationdocument()
        {
            OpenProgramDocument("操作手册.pdf");
        }

        private void showVertion()
        {
            OpenProgramDocument("版本说明.pdf");
        }

        private void OneDogdocument()
        {
            OpenProgramDocument("单机锁说明.pdf");
        }

        /// <summary>A document under the program's Help folder, opened with the program the system opens it with.</summary>
        private void OpenProgramDocument(string name)
        {
            // When AppPath is null, the app domain's base directory is used. For example,
            // "操作手册.pdf" resolves to that folder's Help\操作手册.pdf.
            string path = Path.Combine(_environmentService.AppPath ?? AppDomain.CurrentDomain.BaseDirectory, "Help", name);
            if (!File.Exists(path))
            {
                _messageService.ShowMessage(_shellService.ShellView, "找不到文档：" + name);
                return;
            }
            // With UseShellExecute, the system opens the file with the program associated with its
            // type.
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
