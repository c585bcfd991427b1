namespace QB.Core.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Input;
    using QB.Core.DataModels;
    using QB.Model;
    using QB.Core.Services;
    using QB.Core.Services.Reporting;
    using QB.Core.Controllers.Reporting;

    /// <summary>
    /// Root and EvaluationResult stay null until Initialize has been called with a root.
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public abstract class EvaluationControllerBase : IEvaluationController, IReportService
    {
        private EvaluationResult _evaluationResult;

        protected DocumentRoot _root = null;

        private Guid _key;
        private string _name;
        private string _reviewContent;
        private readonly object _gate;
        private string _reportTemplateFileName;
        /// <summary>
        /// Only a null name is rejected. An empty name is accepted.
        /// </summary>
        public EvaluationControllerBase(string name)
        {
            if (name == null) { throw new ArgumentNullException(nameof(name)); }

            _name = name;
            _gate = new object();
        }

        public Guid Key { get => _key; set => _key = value; }
        public string Name { get => _name; set => _name = value; }
        public string ReviewContent { get => _reviewContent; set => _reviewContent = value; }

        public virtual object ViewModel
        {
            get { return null; }
        }


        public string ReportTemplateFileName { get => _reportTemplateFileName; set => _reportTemplateFileName = value; }

        protected DocumentRoot Root { get => _root; }
        public EvaluationResult EvaluationResult { get => _evaluationResult; }

        /// <summary>
        /// 获取报告
        /// </summary>
        /// <returns>WpfControl</returns>
        public virtual object GetReport()
        {
            return null;
        }

        /// <summary>
        /// 实现类中也可以创建其他类型的结果医生过来。但是不能再这里创建
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<ValidationResult> GetResults()
        {
            // The base returns null, not an empty sequence, so callers must check for null.
            return default(IEnumerable<ValidationResult>);
        }
        /// <summary>
        /// 实现类中也可以创建其他类型的结果医生过来。但是不能再这里创建
        /// </summary>
        /// <returns></returns>
        public virtual CompareResult ChangeToCompareResult(object o)
        {
            return null;
        }
        /// <summary>
        /// 验证文件结果。
        /// </summary>
        /// <param name="br"></param>
        public virtual void JudgeResult(BidderResult br)
        {
            // A bidder passes when none of its results is invalid.
            br.Errors = br.Results.Count(r => !r.IsValid);
            br.IsValid = br.Errors == 0;
        }
        /// <summary>
        /// if you use this method , it will result code jump to initialize method.
        /// </summary>
        /// <param name="root"></param>
        public virtual void Initialize(DocumentRoot root)
        {
            // The root is replaced only when it is a different instance by reference. Passing the
            // same root again keeps the existing EvaluationResult. A null root enters this branch,
            // and ResetEvaluationResult then throws when it reads through Root.
            if (_root == null || !ReferenceEquals(_root, root))
            {
                _root = root;
                ResetEvaluationResult();
            }
        }

        public virtual void Run()
        {

        }
        public virtual void RunOnly()
        {

        }
        public virtual void Shutdown()
        {
        }

        /// <summary>
        /// Home 页面要显示的Wpf 控件
        /// </summary>
        /// <returns>WpfControl</returns>
        public virtual object Show()
        {
            return null;
        }

        protected void ResetEvaluationResult()
        {
            // Each reset creates a new result object, so references taken earlier still point at
            // the old result.
            _evaluationResult = new EvaluationResult(this);

            // IsSuit is true only when no bidder is marked invalid. With no bidders at all it is
            // true. With 3 bidders and 1 invalid it is false.
            _evaluationResult.IsSuit =
                Root.Bidders
                    .Where(b => !b.IsValid)
                    .ToList().Count == 0;
        }

        /// <summary>
        /// The bill items of every catalog of the document, in file order (none for a null document).
        /// </summary>
        protected static List<XmItem> GetXmItems(Document document)
        {
            List<XmItem> items = new List<XmItem>();
            if (document != null && document.RootCatalog != null)
            {
                CollectXmItems(document.RootCatalog, items);
            }
            return items;
        }

        private static void CollectXmItems(Catalog catalog, List<XmItem> items)
        {
            if (catalog.XmItems != null)
            {
                items.AddRange(catalog.XmItems);
            }
            if (catalog.Catalogs != null)
            {
                foreach (Catalog child in catalog.Catalogs)
                {
                    CollectXmItems(child, items);
                }
            }
        }

        /// <summary>
        /// An item's place in its file: its section path and code, the same in the tender and a bid.
        /// </summary>
        protected static string KeyOf(XmItem item)
        {
            return item.CatalogPath + "|" + item.BH;
        }

        private QbConfigProperties _qbConfigProperties;
        private List<object> _reportList;

        /// <summary>
        /// The evaluation's settings; the defaults until set.
        /// </summary>
        public QbConfigProperties QbConfigProperties
        {
            get { return _qbConfigProperties ?? (_qbConfigProperties = new QbConfigProperties()); }
            set { _qbConfigProperties = value; }
        }

        /// <summary>
        /// The bid opening's result of each bidder of the root: the bidder and whether its bid passed
        /// the opening check; null before Initialize.
        /// </summary>
        public List<BidderResult> BidOpenResultList
        {
            get
            {
                if (Root == null)
                    return null;
                return Root.Bidders.Select(b => new BidderResult(b, EvaluationResult) { BiddingCheck = b.BiddingCheck }).ToList();
            }
        }

        /// <summary>
        /// How the last run ended, and its message when it failed.
        /// </summary>
        public ControllerStatus Status { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// The reports the last run made, in the order made.
        /// </summary>
        public List<object> ReportList
        {
            get { return _reportList ?? (_reportList = new List<object>()); }
        }

        /// <summary>
        /// Resolves the bidders' documents by the file path and part name the setup names; the
        /// bidders' own documents stay when it names no path.
        /// </summary>
        protected virtual void ResolveDocumentByDataHandler(DeviationUnitSetup data)
        {
        }

        [NonSerialized]
        private ProgressService _progressService;

        /// <summary>
        /// Where the controller posts its long steps (进度).
        /// </summary>
        protected ProgressService progressService
        {
            get { return _progressService ?? (_progressService = new ProgressService()); }
        }

        /// <summary>
        /// Hands the controller its view model's property changes.
        /// </summary>
        [NonSerialized]
        protected InitController _initController = new InitController();

        /// <summary>
        /// 已选比较标准: a comparison standard (datum) has been chosen.
        /// </summary>
        public bool IsSelectedDatum { get; set; }

        /// <summary>
        /// 统计: the comparison counts statistically.
        /// </summary>
        public bool Statistical { get; set; }

        /// <summary>
        /// 转换成功: the results were already converted for the view, so Show keeps them.
        /// </summary>
        public bool IsConversionSuccess { get; set; }
        /// <summary>
        /// The report is listed under the evaluation's name.
        /// </summary>
        public virtual string ReportName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// The report template is the evaluation's ReportTemplateFileName; a relative one is taken
        /// beside the program.
        /// </summary>
        public virtual void LoadReportTemplates()
        {
            if (!string.IsNullOrEmpty(_reportTemplateFileName) && !System.IO.Path.IsPathRooted(_reportTemplateFileName))
            {
                _reportTemplateFileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _reportTemplateFileName);
            }
        }

        /// <summary>
        /// Evaluates the bidder's file alone against the tender's (the open root's first); the
        /// result given is kept as the report's.
        /// </summary>
        public virtual void Initialize(QB.Main.Modules.Domain.EvaluationContext context, Bidder bidder, EvaluationResult result)
        {
            DocumentRoot root = new DocumentRoot();
            if (_root != null && _root.TBDocuments.Count > 0)
            {
                root.AddTBDocument(_root.TBDocuments[0]);
            }
            if (bidder != null)
            {
                root.AddZBDocument(bidder.Document);
                root.AddBidder(bidder);
            }
            this.Initialize(root);
            this.EvaluationContext = context;
            this.ReportResult = result;
        }

        public QB.Main.Modules.Domain.EvaluationContext EvaluationContext { get; set; }

        public EvaluationResult ReportResult { get; set; }

        /// <summary>
        /// The report as an HTML table: the evaluation's name, then per bidder each result's
        /// message; a page holds 40 lines.
        /// </summary>
        public virtual ReportMethod ExportToExcel(string name)
        {
            List<string> lines = new List<string>();
            if (this.EvaluationResult != null)
            {
                foreach (BidderResult bidderResult in this.EvaluationResult.Results)
                {
                    string bidderName = bidderResult.Bidder == null ? "" : bidderResult.Bidder.Name;
                    if (bidderResult.Results.Count == 0)
                    {
                        lines.Add("<tr><td>" + System.Security.SecurityElement.Escape(bidderName) + "</td><td>合格</td></tr>");
                    }
                    foreach (CompareResult result in bidderResult.Results)
                    {
                        lines.Add("<tr><td>" + System.Security.SecurityElement.Escape(bidderName) + "</td><td>" + System.Security.SecurityElement.Escape(result.Message ?? "") + "</td></tr>");
                    }
                }
            }
            string title = name ?? this.Name;
            return new ReportMethod(() => "<table><caption>" + System.Security.SecurityElement.Escape(title) + "</caption>" + string.Concat(lines) + "</table>", lines.Count / 40 + 1);
        }

        public virtual ReportMethod ExportToWord()
        {
            return ExportToExcel(this.Name);
        }

        [NonSerialized]
        private ICommand _reportCommand;

        /// <summary>
        /// 报告: makes the evaluation's report again; ReportList then holds it alone.
        /// </summary>
        public ICommand ReportCommand
        {
            get
            {
                return _reportCommand ?? (_reportCommand = new QB.Fx.Applications.DelegateCommand(o =>
                {
                    ReportList.Clear();
                    object report = GetReport();
                    if (report != null)
                        ReportList.Add(report);
                }));
            }
        }

        public Action BeforeHandler { get; set; }

        public Action AfterHandler { get; set; }
    }
}
