/*
 * Loads a project document from a file and exposes the injected services through getters. Load and
 * LoadCore share one flow. They read the file text and pick a database engine: the host's current
 * one for ZB files, after creating its structure, or otherwise a temporary UsingDb that is
 * disposed afterwards. They then locate and retrieve objects inside engine.Using, stamp the
 * project with a file-info block and set the document's file name. Load also generates objects
 * from the parse service's template SQL. GetDzVer reads a version key through a temporary
 * database.
 */
using System.Text;
using System.ComponentModel.Composition;
using QB.Core.Services;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Model;
using QB.Infrastructure.Interfaces.Applications;
using System.IO;
using System.Runtime.InteropServices;
using QB.Fx.Applications.Services;
using QB.Main.Modules;
using QB.Main.Modules.Domain;
using System.Windows;
using DevExpress.Spreadsheet;

namespace QB.Core.Controllers
{
    [Export, ComVisible(false)]
    public class DocumentController
    {
        private readonly IShellService _shellService;
        private readonly IEnvironmentService _environment;
        private readonly IParseService _parseService;
        private readonly IMessageService _messageService;
        private readonly ProjectService _projectService;
        [ImportingConstructor]
        public DocumentController(IShellService shellService, IEnvironmentService environment, IParseService parseService, IMessageService messageService, ProjectService projectService)
        {
            this._shellService = shellService;
            this._environment = environment;
            this._parseService = parseService;
            this._messageService = messageService;
            this._projectService = projectService;
        }
        public IShellService GetShellService()
        {
            return _shellService;
        }
        public IEnvironmentService GetEnvironment()
        {
            return _environment;
        }
        public IParseService GetParseService()
        {
            return _parseService;
        }
        public IMessageService GetMessageService()
        {
            return _messageService;
        }
        public ProjectService GetProjectService()
        {
            return _projectService;
        }
        /// <summary>
        /// IsZB chooses the engine: true creates the database structure for this path in the host's
        /// current database and restores toolbar components from the file text, false switches to a
        /// temporary UsingDb.
        /// </summary>
        public Document Load(string path, bool IsZB)
        {
            var doc = new Document();
            var tbPath = path;

            // The text is read with the application's default encoding and is used only in the
            // IsZB branch.
            var data = File.ReadAllText(path, Consts.DefaultEncoding);

            UsingDb udb = null;
            var engine = _environment.GetHostApplicationContainer().Resolve<QB.Infrastructure.Modules.QuickBill.IDbService>().GetCurrentDb();

            try
            {
                if (IsZB)
                {
                    DzDbController.CreateDbStructure(path, engine);
                    QB.Core.Services.Orders.OrderService.RetrieveWithFilters(doc, data, path); //恢复工具条组件
                }
                else
                {
                    // The temporary database replaces the host engine for this load and is
                    // disposed in the finally block even when locating or retrieving throws.
                    udb = new UsingDb();
                    engine = udb.Engine;
                }
                var locator = new DbObjectLocator(doc, path);

                // Locate, Generate and Retrieve run in this order on the same locator inside a
                // single engine.Using call.
                engine.Using(() =>
                {
                    //定位对象位置
                    locator.Locate(path, engine);

                    //生成并获取XML(批量生成避免同一工料表名因占位不同而重复)
                    locator.Generate(_parseService.GenerateTemplateSql(), engine);

                    locator.Retrieve(engine);
                });

                //转换成报价单，方便打印和保存
                if (doc.Project != null && doc.Project.IsZBProject && !IsZB)
                {
                    // Only a non-ZB load of a document whose project is a ZB project takes the
                    // project's FilePath as the file name; every other case keeps path.
                    tbPath = doc.Project.FilePath;
                }
                
            }
            finally
            {
                if (udb != null) udb.Dispose();
            }
            // The info block records the original path, not tbPath, between InfoState begin and
            // end markers, one line each.
            var dblink = new StringBuilder();
            dblink.AppendFormat("{0}<Fileinfo>\r\n", InfoState.begin);
            dblink.AppendFormat("path=\"{0}\"\r\n", path);
            dblink.AppendFormat("（资料来源：定额计价系统）\r\n");
            dblink.AppendFormat("{0}</Fileinfo>\r\n", InfoState.end);

            doc.Project.LastAcess = dblink.ToString();
            // path是在这里改变
            doc.FullFileName = tbPath; //预算书或标准库的路径
            // Evaluation templates are re-initialized after every load.
            EvaluationController.InitEvalTemplates(this._environment);
            return doc;
        }
        /// <summary>
        /// Same flow as Load but without the Generate step, so objects are located and retrieved
        /// with no template SQL generated.
        /// </summary>
        public Document LoadCore(string path, bool IsZBOperation)
        {
            var doc = new Document();
            var tbPath = path;

            var data = File.ReadAllText(path, Consts.DefaultEncoding);

            UsingDb udb = null;
            var engine = _environment.GetHostApplicationContainer().Resolve<QB.Infrastructure.Modules.QuickBill.IDbService>().GetCurrentDb();

            try
            {
                if (IsZBOperation)
                {
                    DzDbController.CreateDbStructure(path, engine);
                    QB.Core.Services.Orders.OrderService.RetrieveWithFilters(doc, data, path); //恢复工具条组件
                }
                else
                {
                    udb = new UsingDb();
                    engine = udb.Engine;
                }
                var locator = new DbObjectLocator(doc, path);

                engine.Using(() =>
                {
                    //定位对象位置
                    locator.Locate(path, engine);

                    locator.Retrieve(engine);
                });

                //转换成报价单，方便打印和保存
                if (doc.Project != null && doc.Project.IsZBProject && !IsZBOperation)
                {
                    tbPath = doc.Project.FilePath;
                }

            }
            finally
            {
                if (udb != null) udb.Dispose();
            }
            var dblink = new StringBuilder();
            dblink.AppendFormat("{0}<Fileinfo>\r\n", InfoState.begin);
            dblink.AppendFormat("path=\"{0}\"\r\n", path);
            dblink.AppendFormat("（资料来源：定额计价系统）\r\n");
            dblink.AppendFormat("{0}</Fileinfo>\r\n", InfoState.end);

            doc.Project.LastAcess = dblink.ToString();
            // path是在这里改变
            doc.FullFileName = tbPath; //预算书或标准库的路径
            EvaluationController.InitEvalTemplates(this._environment);
            return doc;
        }
        /// <summary>
        /// Opens a temporary database and reads the key name 0000.b2. Any exception in that step
        /// surfaces as a DzVerException with an empty message, and the temporary database is
        /// disposed either way.
        /// </summary>
        public string GetDzVer(string path)
        {
            UsingDb udb = null;
            var engine = _environment.GetHostApplicationContainer().Resolve<QB.Infrastructure.Modules.QuickBill.IDbService>().GetCurrentDb();
            var str = "C2.3.0.0";
            try
            {
                udb = new UsingDb();
                engine = udb.Engine;

                    str = udb.GetKeyName("0000.b2");
                    str = udb.GetKeyName("0000.b2");
                    str = udb.GetKeyName("0000.b2");
            }
            catch
            {
                throw new DzVerException("");
            }
            finally
            {
                if (udb != null) udb.Dispose();
            }
          
            return str;
        }

        /// <summary>The project root the tender documents are read into.</summary>
        public static DocumentRoot _documetRoot = new DocumentRoot();

        /// <summary>A tender document for a chosen catalog: named by it, with it as its root catalog.</summary>
        public static Document GetStandardDocument(Catalog catalog)
        {
            return new Document { GCMC = catalog.MC, RootCatalog = catalog };
        }

        /// <summary>The stored document records.</summary>
        public DocumentDataRepository DocumentDataRepository { get; } = new DocumentDataRepository();
    }

}
