/*
 * Exports a project to HTML reports and a zip archive. Export loads templates and labour prices,
 * opens the first file as a project and fills its settings from stored values. It picks a code
 * version from the export options, then evaluates or calculates the project. Next it loads the
 * second file, optionally copies project summary data into it, recalculates, and passes the
 * preview reports to ExportEngine with the export file's folder as output. Finally resources are
 * copied there and the document's folder is zipped beside them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel.Composition;
using QB.Fx.Applications.Services;
using QB.Core.Services;
using QB.Main.Modules.Domain;
using QB.Infrastructure.Modules.Applications.Services;
using System.IO;
using System.Runtime.InteropServices;
using QB.Core.Controllers.Reporting;
using ICSharpCode.SharpZipLib.Zip;

namespace QB.Core.Controllers
{
    [Export(typeof(IExportService)), ComVisible(false)]
    public class ExportHtmlController : IExportService
    {
        private readonly ProjectService _projectService;
        private readonly DocumentController _documentController;
        private readonly EvaluationController _evaluationController;
        private readonly NonCompeteFeeOptions _options;
        private readonly ReportController _reportController;

        [ImportingConstructor]
        public ExportHtmlController(ProjectService projectService, DocumentController documentController, EvaluationController evaluationController, NonCompeteFeeOptions options, ReportController reportController)
        {
            _projectService = projectService;
            _documentController = documentController;
            _evaluationController = evaluationController;
            _options = options;
            _reportController = reportController;
        }
        

        public void Export(string zbFileName, string tbFileName, string exportFileName, bool exportLoacateInfo = false, bool userate=true)
        {

            // Templates are loaded first; the same controller instance is later passed to
            // ExportEngine.
            var templates = ApplicationServices.GetRequiredService<TemplateController>();
            templates.Load();
            EvaluationController.InitEvalTemplates(ApplicationServices.GetRequiredService<IEnvironmentService>());

            // Labour prices are reset to defaults, then overlaid from the interface base price
            // file under the application's StdData folder.
            LabourPriceController.ResetDefaultItems(this._projectService.Application);
            LabourPriceController.LoadFromFile(Path.Combine(this._projectService.Application.GetEnvironment().AppPath, @"StdData\others\接口基价.dat"));

            var zbpath = zbFileName;
            var tbpath = tbFileName;
            var epath = exportFileName;

            // Passing false means DocumentController.Load reads this file through a temporary
            // database engine instead of the host's current one.
            var doc = this._documentController.Load(zbpath, false);

            this._projectService.Open(doc);
            var settings = doc.Project.Settings;
            // Location is a fixed string and the adjustment date comes from the project; the other
            // values come from stored settings, with defaults of 4 for precision, 1 for locate and
            // 0 for merge rate.
            settings.Location = "所在地";
            settings.AdjustmentDate = doc.Project.DefaultDate;
            settings.IsSettleAndAjust = HelperSettings.GetSettingValue_bool_Default("IsSettleAndAjust", false);
            settings.IsContruTax = true;
            settings.C6prec = HelperSettings.GetSettingValue_Int_Default("C6prec", 4);
            settings.C6locate = HelperSettings.GetSettingValue_Int_Default("C6locate", 1);
            
            settings.TBC6prec = HelperSettings.GetSettingValue_Int_Default("TBC6prec", 4);
            settings.TBC6locate = HelperSettings.GetSettingValue_Int_Default("TBC6locate", 1);
            settings.MergeRate = HelperSettings.GetSettingValue_double_Default("MergeRate", 0);

            // A newly constructed ExportHTMLSetting replaces any existing one, so the options read
            // below are those of the new object.
            doc.Project.ExportHTMLSetting = new ExportHTMLSetting();
            var exportFile = doc.Project.ExportHTMLSetting.ExportBGTemplateCol_C;
            // The checks run in order, so IsEnglish wins over IsQingLiang, which wins over
            // checkBox1; with none set the default code version applies.
            if (exportFile.IsEnglish)
            {
                doc.Project.SetCodeVersion(CodeVersion.英文);
            }
            else if (exportFile.IsQingLiang)
            {
                doc.Project.SetCodeVersion(CodeVersion.工单);
            }
            else if (exportFile.checkBox1.Checked)
            {
                doc.Project.SetCodeVersion(CodeVersion.标准);
            }
            else
            {
                doc.Project.SetCodeVersion(CodeVersion.默认);
            }

            this._evaluationController.Load();

            // With EnableCBSXZJBH on, procedures are applied, then costs and eval codes
            // summarized. Evaluation then runs with a new option set that forces that flag and no
            // project type, and eval costs are summarized last.
            if (this._options.EnableCBSXZJBH)
            {
                this._evaluationController.ProceduresTo(this._projectService.Project, null);
                this._projectService.SummaryCosts();
                this._projectService.SummaryEvalCodes();
                this._evaluationController.Evaluate(new NonCompeteFeeOptions()
                {
                    EnableCBSXZJBH = true,
                    ProjectType = ProjectTypes.None
                });
                this._projectService.SummaryEvalCosts();
            }
            else
            {
                this._projectService.AutoEvaluateIfNeeds();

                
                this._projectService.AutoCalculateIfNeeds(Phases.ExportHTML); // For Preview Only
            }
            
            
            

            // doc now refers to the second file; every later step, including the zip, works on it.
            doc = this._documentController.Load(tbpath, false);

            // Summary data is copied only for a ZB project with checkBox2 unchecked. The logo and
            // the C4 parameter are each overwritten only when both the target entry and the
            // summary value exist.
            if (doc.Project.IsZBProject == true)
            {
                
                if (exportFile.checkBox2.Checked)
                {

                }
                else
                {
                    doc.Project.CModel.CCopy();

                    var projsummary = _reportController.CreateProjectSummary(doc.Project);
                    var logo = doc.GetImages().FirstOrDefault(item => item.name == ImageExtension.s_COMPLOGO);
                    if (logo != null && projsummary.logo != null)
                    {
                        logo.data = projsummary.logo;
                    }
                    var summary = doc.GetParameters().FirstOrDefault(item => item.Name == "C4");
                    if (summary != null && projsummary.Summary != null)//有logo 和还有summary 才对应 否则有些zb.xxj没有 报警
                    {
                        summary.Value = projsummary.Summary;
                    }
                }
            }
            
            
            // The second document is opened, calculated and closed, then opened again at the next
            // step before the export.
            this._projectService.Open(doc);
            
            this._projectService.AutoCalculateIfNeeds(Phases.ExportHTML); // For Preview Only

            this._projectService.Close();

            var rootDir = Path.GetDirectoryName(epath);
            // The report list comes from the preview reports; IsQingLiang exports add two more htm
            // files in the output folder.
            var reports = PreviewController.PreviewReports.Select(item => item.FilePath).ToList();
            this._projectService.Open(doc);
            if (exportFile.IsQingLiang)
            {
                reports.Add(Path.Combine(rootDir, "qlbgbccis.htm"));
                reports.Add(Path.Combine(rootDir, "qlbgbchis.htm"));
            }
            var ee = new ExportEngine(reports, _projectService, HelperApp.findapp());
            ee.userate = userate;
            if (exportFile.IsQingLiang)
            {
                // The IsQingLiang export passes false and a web data path taken from the asmt.exe
                // host process environment string.
                ee.Export(exportFile, zbpath, rootDir, templates, false, this._projectService.Application.GetEnvironment().GetHostProcess("asmt.exe").GetEnvironmentString("xAppData.www"));
            }
            else
            {
                ee.Export(exportFile, zbpath, rootDir, templates);
            }
            
            
            HelperApp.CopyRes(Path.GetDirectoryName(doc.Path), rootDir);

            #region 定额计价系统打开保存后压缩
           

            string[] filenames = Directory.GetFiles(Path.GetDirectoryName(doc.Path));

            List<string> list2 = new List<string>();
            list2 = filenames.ToList();
            list2.Add(HelperApp.findapp());
            string doczip = Path.GetFileNameWithoutExtension(doc.Path);
            string output2 = Path.Combine(rootDir, doczip + ".Zip");

           

            ZipUpdate zu2 = new ZipUpdate(output2, null, list2.ToArray());

            zu2.AddDirectory("file");

            zu2.Commit();
            #endregion
        }
    }
}
