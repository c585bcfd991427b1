namespace QB.Core.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Input;
    using QB.Core.Evaluations;
    using QB.Core.Services;
    using QB.Model;

    /// <summary>
    /// 评标: reads a tender exchange file and the bids' exchange files into one DocumentRoot (the
    /// tender in TBDocuments; each bid in ZBDocuments beside its Bidder, at the same index) and runs
    /// the evaluations on it.
    /// </summary>
    [ComVisible(false)]
    public class EvaluationController
    {
        private readonly IParseService _parseService;
        private readonly List<IEvaluationController> _evaluations;
        private DocumentRoot _root;

        public EvaluationController(IParseService parseService)
        {
            _parseService = parseService;
            _evaluations = new List<IEvaluationController> { new CompareQdEvaluation(), new CompareCatalogEvaluation(), new MajorItemEvaluation(), new MajorMaterialEvaluation(), new CompareBjUtyEvaluation(), new CompareAmountEvaluation(), new CompareBjpcEvaluation() };
        }

        public DocumentRoot Root
        {
            get { return _root; }
        }

        public IEnumerable<IEvaluationController> Evaluations
        {
            get { return _evaluations; }
        }

        /// <summary>
        /// Reads the files into a new root. A file that cannot be read throws.
        /// </summary>
        public DocumentRoot Open(string zbFile, IEnumerable<string> tbFiles)
        {
            DocumentRoot root = new DocumentRoot();
            root.AddTBDocument(Parse(zbFile));
            foreach (string tbFile in tbFiles)
            {
                Document document = Parse(tbFile);
                root.AddZBDocument(document);
                Bidder bidder = new Bidder
                {
                    Name = string.IsNullOrEmpty(document.TBRMC) ? Path.GetFileNameWithoutExtension(tbFile) : document.TBRMC,
                    IsValid = true,
                    IsEnabled = true,
                    Document = document
                };
                document.Bidding = new Bidding { BidderName = bidder.Name, ZBDocument = document };
                document.Bidding.Documents.Add(document);
                bidder.AddBidding(document.Bidding);
                root.AddBidder(bidder);
            }
            _root = root;
            return root;
        }

        /// <summary>
        /// Runs every evaluation on the open root, one after another.
        /// </summary>
        public void Evaluate(CancellationToken cancellationToken)
        {
            foreach (IEvaluationController evaluation in _evaluations)
            {
                cancellationToken.ThrowIfCancellationRequested();
                evaluation.Initialize(_root);
                evaluation.RunOnly();
            }
        }

        /// <summary>Readies the evaluations for the open root (a new empty one when none is open).</summary>
        public void Load()
        {
            if (_root == null)
                _root = new DocumentRoot();
        }

        /// <summary>The evaluations run on the project's root from now on.</summary>
        public void ProceduresTo(QB.Main.Modules.Domain.Project project, object progress)
        {
            if (project != null && project.DocumentRoot != null)
                _root = project.DocumentRoot;
        }

        /// <summary>Runs every evaluation on the open root (the options choose no other path yet).</summary>
        public void Evaluate(NonCompeteFeeOptions options)
        {
            Evaluate(CancellationToken.None);
        }

        private Document Parse(string path)
        {
            Document document = _parseService.Parse(path, null, true, false);
            if (document == null)
            {
                throw new InvalidDataException("无法读取电子标书文件：" + path);
            }
            document.FileName = Path.GetFileName(path);
            document.FullFileName = path;
            return document;
        }

        /// <summary>
        /// A command of an evaluation's view: runs the action while canExecute allows it.
        /// </summary>
        public class EvaluationCommand : ICommand
        {
            private readonly Action _execute;
            private readonly Func<bool> _canExecute;

            public EvaluationCommand(Action execute, Func<bool> canExecute)
            {
                _execute = execute;
                _canExecute = canExecute;
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return _canExecute == null || _canExecute();
            }

            public void Execute(object parameter)
            {
                _execute();
            }

            public void RaiseCanExecuteChanged()
            {
                EventHandler handler = CanExecuteChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
        private static string _evalTemplateDirectory;

        /// <summary>
        /// Where the evaluation templates are kept: the environment's template folder (made when
        /// missing); null without an environment.
        /// </summary>
        public static string EvalTemplateDirectory
        {
            get { return _evalTemplateDirectory; }
        }

        public static void InitEvalTemplates(QB.Infrastructure.Modules.Applications.Services.IEnvironmentService environment)
        {
            if (environment == null || string.IsNullOrEmpty(environment.TemplateDirectory))
            {
                _evalTemplateDirectory = null;
                return;
            }
            Directory.CreateDirectory(environment.TemplateDirectory);
            _evalTemplateDirectory = environment.TemplateDirectory;
        }
    }
}
