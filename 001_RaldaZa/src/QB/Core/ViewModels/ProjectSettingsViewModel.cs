/*
 * Lets the user pick a calculation template and an evaluation template for the open project and,
 * on OK, writes both into the project's settings and serializes those settings to an XML file
 * beside the project file. The constructor binds OkCommand to Ok, ShowDialog opens the view
 * modally, and Ok closes it after the file is written.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using QB.Core.Views;
using QB.Core.DataModels;
using QB.Core.Services;
using QB.Fx.Applications;
using QB.Main.Modules.Domain;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
    [Serializable]
    [Export,PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComVisible(false)]
    public class ProjectSettingsViewModel : ViewModel<IProjectSettingsView>
    {
        public ProjectSettingsViewModel()
        {
            this.OkCommand = new DelegateCommand(Ok);
        }

        public ObservableCollection<CalcTemplate> CalcTemplates
        { get; set; }

        public ObservableCollection<EvalTemplate> EvalTemplates
        { get; set; }

        public EvalTemplate SelectedEvalTemplate
        { get; set; }

        public CalcTemplate SelectedCalcTemplates
        { get; set; }

        public ICommand OkCommand
        { get; set; }

        public bool ShowDialog(object owner)
        {
            return this.View.ShowDialog(owner);
        }

        private void Close()
        {
            this.View.Close();
        }

        private void Ok()
        {
            string sFile = QB.Main.ProjectService.FileName;
            // With no open project file there is no folder to save into, so Ok shows a message and
            // returns, leaving the settings and the dialog as they were.
            if (string.IsNullOrEmpty(sFile))
            {
                MessageBox.Show("请先打开或创建造价文件！");
                return;
            }

            // The settings file goes into import\Setting under the project file's folder: a
            // project file in folder D gives D\import\Setting\ProjectSetting.xml.
            sFile = Path.Combine(Path.GetDirectoryName(sFile), "import", "Setting", "ProjectSetting.xml");

            // Both selections are assigned even when null, so a cleared selection clears that
            // setting.
            QB.Main.ProjectService.Project.Setting.CalcTemplate = this.SelectedCalcTemplates;
            QB.Main.ProjectService.Project.Setting.EvalTemplate = this.SelectedEvalTemplate;
            // Must follow the assignment above so the unit lands on the newly selected template. A
            // null SelectedEvalTemplate leaves the unit unset.
            if (QB.Main.ProjectService.Project.Setting.EvalTemplate != null)
                QB.Main.ProjectService.Project.Setting.EvalTemplate.WorksheetQuantityUnit = (int)UnitTypeExtensionMethods.GetUnitType(QB.Main.ProjectService.Project.Setting.WorksheetQuantityUnit);
            // Serializing comes before Close, so the dialog closes only after the write returns;
            // if the write throws, Close is skipped and the dialog stays open.
            QB.Main.Xml.Serialize(sFile, typeof(ProjectSettings), QB.Main.ProjectService.Project.Setting);
            this.Close();
        }
    }
}
