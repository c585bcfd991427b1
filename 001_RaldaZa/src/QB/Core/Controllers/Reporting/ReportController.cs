/*
 * Builds a per-bidder evaluation report from registered report services and exports it as one HTML
 * page or as an Excel workbook. The constructor reads the standard project's settings and a saved
 * CustomReportConfig, then makes sure a default reason and According entry exists for EvalItem.
 * Initilize calls LoadReportServices, which loads each service's templates, passes the locate flag
 * to services implementing IEvalReportConfig, and builds Report once through CreateReport.
 * CreateReport runs the matching service for each available bidder and evaluation step. GetReason
 * and GetAccording look up text by type name and item name, falling back to the unnamed entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using QB.Fx.Applications.Services;
using QB.Model;
using DevExpress.XtraRichEdit;
using System.IO;
using QB.Infrastructure.Interfaces.Applications;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Main.Modules.Domain;
using QB.Core.Services.Reporting;
using RazorEngine;
using DevExpress.XtraSpreadsheet;
using QB.Infrastructure;
using System.Diagnostics;
using QB.Core.DataModels;
using NPOI.XWPF.UserModel;
using NPOI.XSSF.UserModel;
using System.Data;
using System.Data.Common;

namespace QB.Core.Controllers.Reporting
{
    [Export, Export(typeof(IReportConfigService))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ReportController : IReportConfigService
    {
        private readonly IShellService _shellService;
        private readonly IEnvironmentService _environmentService;
        private readonly IMessageService _msgService;
        private readonly IFileDialogService _fileDialogService;
        private readonly IFileService _fileService;
        private readonly QB.Core.Services.ProjectService _projectService;
        /// <summary>
        /// Starts empty and is filled only through the ReportServices getter. Services must be
        /// added before Initilize; otherwise CreateReport finds no matching service and the report
        /// stays empty.
        /// </summary>
        private readonly List<IReportService> _reportServices;
        private readonly List<IReportService> _include;
        /// <summary>
        /// Null when projectService has no standard project. CreateReport reads its EvalSteam and
        /// CreateEvaluationContext, so a standard project must exist before a report is built.
        /// </summary>
        private ProjectSettings _settings;
        private CustomReportConfig _config;
        private ProjectSettingsController _projectSettingsController;
        [ImportingConstructor]
        public ReportController(IShellService shellService, IEnvironmentService environmentService, IMessageService msgService, ISettingsService settingsService, IFileDialogService fileDialogService, IFileService fileService, QB.Core.Services.ProjectService projectService,ProjectSettingsController projectSettingsController)
        {
            _projectSettingsController = projectSettingsController;
            _reportServices = new List<IReportService>();
            _include = new List<IReportService>();

            _shellService = shellService;
            _msgService = msgService;
            _fileDialogService = fileDialogService;
            _environmentService = environmentService;
            var _standardPJ = projectService.GetStandardProject();
            if (_standardPJ != null)
                _settings = projectService.GetStandardProject().Setting;
            _fileService = fileService;
            _projectService = projectService;
            _config = settingsService.Import<CustomReportConfig>(Constants.UserSettingsKey.CustomReportConfigSetting);
            FillResultType();
        }
        public List<EvaluationResult> Results
        {
            get;
            set;
        }
        public List<ReportItem> Report { get; set; }

        public void Initilize(bool exportLocateInfo)
        {
            LoadReportServices(exportLocateInfo);
        }

        public void Run()
        {
        }

        /// <summary>
        /// Report is built only while it is still null. A second call reloads templates and the
        /// locate flag on the services but keeps the first report.
        /// </summary>
        public void LoadReportServices(bool exportLocateInfo)
        {
            foreach (var s in _reportServices)
            {
                s.LoadReportTemplates();
                {
                    var service = s as IEvalReportConfig;
                    if (service != null)
                    {
                        LoadLocateInfo(service, exportLocateInfo);
                    }
                }
            }
            if (Report == null)
                Report = CreateReport();
        }

        private void LoadReportTemplates()
        {

        }

        private List<ReportItem> CreateReport()
        {
            List<ReportItem> re = new System.Collections.Generic.List<ReportItem>();
            // Only bidders with CheckType BH and Available true are reported. For each bidder,
            // SHBGBController's first evaluation step yields FH, which selects the step configs:
            // visible ones whose FHVisible equals FH, plus any whose name contains 清标. For
            // example, with FH true, a visible config with FHVisible false is skipped unless its
            // name contains 清标.
            foreach (var doc in _projectService.GetBidders().Where(x=>x.CheckType==(byte)Model.CheckType.BH&&x.Available==true))
            {
                SHBGBController controller = new SHBGBController(doc);
                controller.FirstEvalStep();
                var ISFH = controller.FH;
                foreach (var stepid in _settings.EvalSteam)
                {
                    // Steps are looked up by Id, so when Ids repeat, the first step with that Id
                    // supplies the configs.
                    var step = _settings.EvalSteam.First(x => x.Id == stepid.Id);
                    var eval = step.EvalConfigs.Where(x => x.Visible == true&&(x.FHVisible==ISFH||x.Name.Contains("清标")));

                    foreach (var item in eval)
                    {
                        // A config becomes a report item only when a service's ReportName equals
                        // its Name; with several matches the first one is used. The same service
                        // instance is initialized and run again for every bidder and step, each
                        // time with a fresh EvaluationResult and evaluation context.
                        if (_reportServices.Any(s=>s.ReportName==item.Name))
                        {
                            var service = _reportServices.First(s=>s.ReportName==item.Name); //获取报表服务
                            if (service != null)
                            {
                                EvaluationResult result = new EvaluationResult();
                                service.Initialize(_settings.CreateEvaluationContext(), doc, result);
                                service.Run(); //计算结果
                                // The int from this call is kept as Page. The item's
                                // ExcelReportMethod comes from a second ExportToExcel call, and
                                // both the Word and Excel methods are read right after this run,
                                // before the service is reused.
                                int page=service.ExportToExcel(item.Name);
                                // Bidder name, Reason and According are filled only for steps
                                // marked IsBidder; other steps get empty strings. Reason and
                                // According come from the EvalItem entries of the custom config.
                                re.Add(new ReportItem()
                                {

                                    ReportName =item.Name, //选项Name
                                    ReportMethod = service.ExportToWord(),
                                    ExcelReportMethod = service.ExportToExcel(item.Name),
                                    BidderName = step.IsBidder ? doc.Name : "", //投标人名称
                                    CheckType = step.CheckType,
                                    EvaluationContext = _settings.CreateEvaluationContext(),
                                    Reason = step.IsBidder ? GetReason<EvalItem>(item.Name) : "",
                                    According = step.IsBidder ? GetAccording<EvalItem>(item.Name) : "",
                                    Page=page
                                    ,
                                    BeforeHandler = service.BeforeHandler,
                                    AfterHandler = service.AfterHandler,
                                    DocumentType = DocumentType.word,
                                });
                            }
                        }
                    }
                }
            }
            return re;
        }
       
        public void ExportHtml()
        {
            // A null or empty file name returns without writing anything.
            string fileName = _shellService.ShowSaveFileDialog("html", "界面投标报价文件归档.html", "html");
            if (string.IsNullOrEmpty(fileName)) return;
            ExportHtml(fileName);
        }

        /// <summary>
        /// Report must already be built through Initilize. Each item's
        /// ExcelReportMethod.GenerateReport output is appended in Report order inside one html
        /// body, separated by a &lt;br /&gt; line.
        /// </summary>
        public bool ExportHtml(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html>\r\n");
            sb.Append("	<head>\r\n");
            sb.Append("		<title>界面投标报价文件归档</title>\r\n");
            sb.Append("        <meta http-equiv=\"Content-Type\" content=\"text/html;charset=utf-8\"  />\r\n");
            sb.Append("	</head>\r\n");
            sb.Append("	<body>");

            foreach (var re in Report)
            {
                string body = re.ExcelReportMethod.GenerateReport();
                sb.Append(body);
                sb.Append("\r\n");
                sb.Append("<br />\r\n");
                sb.Append("\r\n");
            }

            sb.Append("	</body>\r\n");
            sb.Append("</html>\r\n");
            // The file is written in UTF-8, as its meta tag says, and then opened with the system's
            // default handler. The method always returns true, and exceptions propagate.
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
            Process.Start(fileName);

            return true;
        }

        public string RunCompile(string template, Type modelType, object model)
        {
            // Hands the template and model to RazorEngine under the template name tmpTemplate and
            // returns the rendered text.
            return Razor.Parse(template, model, "tmpTemplate");
        }


        public string GetReason<T>(string name = null)
        {
            // Looks first for an entry with this type's full name and the given name, then falls
            // back to the entry of the same type whose Name is null. For example,
            // GetReason<EvalItem>("X") with no X entry returns the default EvalItem entry's
            // Reason, which is "" when FillResultType created it. Null comes back only when the
            // type has no entry at all.
            var typeName = typeof(T).FullName;

            var c = _config.Configs.FirstOrDefault(x => x.DataTypeName == typeName && x.Name == name);

            if (c == null)
            {
                c = _config.Configs.FirstOrDefault(x => x.DataTypeName == typeName && x.Name == null);
            }

            return c == null ? null : c.Reason;

        }

        public string GetAccording<T>(string name = null)
        {
            // Uses the same two-step lookup as GetReason, returning According instead.
            var typeName = typeof(T).FullName;

            var c = _config.Configs.FirstOrDefault(x => x.DataTypeName == typeName && x.Name == name);

            if (c == null)
            {
                c = _config.Configs.FirstOrDefault(x => x.DataTypeName == typeName && x.Name == null);
            }

            return c == null ? null : c.According;
        }

        public void ExprotExcel()
        {
            string fileName = _shellService.ShowSaveFileDialog("Excel文档", "商务评审结果文件归档.xlsx", "xlsx");
            if (string.IsNullOrEmpty(fileName)) return;

            try
            {
                // Report items are grouped by Document, and each group becomes one new sheet. Any
                // failure while building or saving is shown through the message service instead of
                // being thrown.
                var activesheet = Report.GroupBy(re => re.Document).ToList();
                XSSFWorkbook Excel = new XSSFWorkbook();
                foreach (var sheet in activesheet)
                {
                    NpioExcelHelepr.ExporttoExcel(sheet, Excel.CreateSheet());
                }
                Excel.SaveAs(fileName);
            }
            catch (Exception ex)
            {
                _msgService.ShowExceptionMessage("保存文件出错", ex);
            }
        }
        /// <summary>
        /// The report's view (the control the summary shows).
        /// </summary>
        public object Control { get; set; }

        /// <summary>
        /// Hands the service whether its report gives the items' places.
        /// </summary>
        private void LoadLocateInfo(IEvalReportConfig service, bool exportLocateInfo)
        {
            service.ExportLocateInfo = exportLocateInfo;
        }

        /// <summary>
        /// Gives the report config an (empty) default reason and basis for the evaluation items.
        /// </summary>
        private void FillResultType()
        {
            if (_config.Configs == null)
            {
                _config.Configs = new List<ResultTypeConfig>();
            }
            string typeName = typeof(EvalItem).FullName;
            // The default entry (Name null) is added only if it is missing, so a saved config that
            // already has one does not get a second. Each newly created default gets a fresh Guid
            // as its Key.
            if (!_config.Configs.Any(x => x.DataTypeName == typeName && x.Name == null))
            {
                _config.Configs.Add(new ResultTypeConfig { DataTypeName = typeName, Key = Guid.NewGuid(), Reason = "", According = "" });
            }
        }

        /// <summary>
        /// The report services the report is made of.
        /// </summary>
        public List<IReportService> ReportServices
        {
            get { return _reportServices; }
        }
    }
    /// <summary>
    /// 结果类型
    /// </summary>
    /// 
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ResultTypeConfig
    {
        /// <summary>
        /// DataTypeName holds a type's full name. A null Name marks the fallback entry that
        /// GetReason and GetAccording use for that type.
        /// </summary>
        public string DataTypeName { get; set; }
        public Guid Key { get; set; }
        public string Name { get; set; }
        public string Reason { get; set; }
        public string According { get; set; }
    }

    /// <summary>
    /// 报表自定义
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CustomReportConfig : UserSettingsBase
    {
        private List<ResultTypeConfig> _config;
        /// <summary>
        /// The setter raises OnPropertyChanged only when the list itself is replaced; adding to it,
        /// as FillResultType does, raises nothing here.
        /// </summary>
        public List<ResultTypeConfig> Configs { get { return _config; } set { _config = value; OnPropertyChanged(); } }
        protected override void SetDefaultValues()
        {
            
        }
    }
}
