using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Command;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// The main window's data provider (AppWorkspace.DataProvider, set by AppStart.Init): the document
    /// workspaces with an opened document (DocumentWorkspaces, by file name; a new blank workspace is
    /// only the current one), opening, saving and calculating their documents, the recent files and
    /// the record of saves.
    /// </summary>
    public class DataProvider:IDataProvider
    {
        #region 重写接口方法

        private readonly Dictionary<string, IDocumentWorkspace> _documentWorkspaces = new Dictionary<string, IDocumentWorkspace>();
        private DocumentWorkspace _currentDocumentWorkspace;
        private readonly List<string> _hisFiles = new List<string>();
        private readonly HashSet<string> _wjtzFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly DataProviderStatus _currentStatus = new DataProviderStatus();
        private readonly AutoWaiter _legerWaiter = new AutoWaiter();
        private readonly AutoCalcFlagService _wxjServ = new AutoCalcFlagService();
        private readonly Func<IDbConnection> _connectionFactory;

        /// <param name="connectionFactory">The database of the save record (CreateTran, SaveToDb).</param>
        public DataProvider(Func<IDbConnection> connectionFactory)
        {
            _connectionFactory = connectionFactory;
        }

        public event EventHandler<RaldaZa.Framework.Core.EventArgs<Document>> DocumentChanged;

        public event EventHandler<RaldaZa.Framework.Core.EventArgs<Document>> DocumentClosed;

        public string UserID
        {
            get { return ClientData.UserId; }
        }

        public string UserName
        {
            get { return Session.dataProvider == null ? null : Session.dataProvider.Properties[SessionData.用户名] as string; }
        }

        public string UnitName
        {
            get { return Session.dataProvider == null ? null : Session.dataProvider.Properties[SessionData.单位名称] as string; }
        }

        public Dictionary<string, IDocumentWorkspace> DocumentWorkspaces
        {
            get { return _documentWorkspaces; }
        }

        /// <summary>
        /// The workspace commands run on: the main window sets it to the project window in front.
        /// </summary>
        public DocumentWorkspace CurrentDocumentWorkspace
        {
            get { return _currentDocumentWorkspace; }
            set { _currentDocumentWorkspace = value; }
        }

        public DataProviderStatus CurrentStatus
        {
            get { return _currentStatus; }
        }

        public AutoWaiter LegerWaiter
        {
            get { return _legerWaiter; }
        }

        public AutoCalcFlagService wxjServ
        {
            get { return _wxjServ; }
        }

        /// <summary>
        /// Actions run at once (PerformAction); none wait in a list.
        /// </summary>
        public int ExecutionListCount
        {
            get { return 0; }
        }

        public DocumentWorkspace AddNewDocumentWorkspace()
        {
            DocumentWorkspace documentWorkspace = new DocumentWorkspace();
            documentWorkspace.AppWorkspace = Global.AppWorkspace;
            _currentDocumentWorkspace = documentWorkspace;
            return documentWorkspace;
        }

        public void FreeDocumentWorkspace(DocumentWorkspace documentWorkspace)
        {
            foreach (string key in _documentWorkspaces.Where(p => p.Value == documentWorkspace).Select(p => p.Key).ToList())
            {
                _documentWorkspaces.Remove(key);
            }
            // Another project still open becomes the current one (the main window then sets the one in front).
            if (_currentDocumentWorkspace == documentWorkspace)
            {
                _currentDocumentWorkspace = _documentWorkspaces.Values.OfType<DocumentWorkspace>().LastOrDefault();
            }
        }

        public void CloseAllDocumentWorkspace()
        {
            foreach (DocumentWorkspace documentWorkspace in _documentWorkspaces.Values.OfType<DocumentWorkspace>().ToList())
            {
                Document document = documentWorkspace.Document;
                documentWorkspace.CloseDocument();
                FreeDocumentWorkspace(documentWorkspace);
                if (document != null)
                {
                    RaiseDocumentClosedEvent(document);
                }
            }
        }

        public bool OpenDocument(Document document, bool addToMruList)
        {
            if (document == null)
            {
                return false;
            }
            // The window this provider serves makes the workspace, so that it keeps it with the ones it
            // shows and hears of its document (AppWorkspace.AddNewDocumentWorkspace).
            AppWorkspace window = Global.AppWorkspace;
            DocumentWorkspace documentWorkspace = window != null && window.DataProvider == this ? window.AddNewDocumentWorkspace() : AddNewDocumentWorkspace();
            documentWorkspace.Document = document;
            // Each workspace under a key of its own: under its file name, a project saved as another file (工程.另存为)
            // and its first file opened again shared a key, and the window saved as fell out of the list.
            _documentWorkspaces[Guid.NewGuid().ToString("N")] = documentWorkspace;
            if (addToMruList && !string.IsNullOrEmpty(document.FileName))
            {
                AddHisFile(document.FileName);
            }
            return true;
        }

        /// <summary>
        /// False when the file does not exist or holds no document that reads (DocumentUtils.Load gives null).
        /// </summary>
        public bool OpenDocument(string fileName, bool addToMruList)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return false;
            }
            Document document = DocumentUtils.Load(fileName);
            if (document != null)
            {
                document.FileName = fileName;
            }
            return OpenDocument(document, addToMruList);
        }

        public IDocumentWorkspace OpenDocument(string fileName)
        {
            return OpenDocument(fileName, true) ? _currentDocumentWorkspace : null;
        }

        public void AddHisFile(string fileName)
        {
            _hisFiles.RemoveAll(f => string.Equals(f, fileName, StringComparison.OrdinalIgnoreCase));
            _hisFiles.Insert(0, fileName);
        }

        /// <summary>
        /// The file is one whose file adjustments (文件调整) are to be checked when it is opened.
        /// </summary>
        public void RegerterFileWJTZ(string fileName)
        {
            _wjtzFiles.Add(fileName);
        }

        public bool PerformAction(IAppWorkspace appWorkspace, IAppAction action)
        {
            action.PerformAction(appWorkspace);
            return true;
        }

        /// <summary>
        /// Stage 3 comes before an action: the auto-calculation of the window stops until the action has
        /// run (AppWorkspace sets the flag again afterwards).
        /// </summary>
        public void DoAutoCalcProgress(int stage, IAppWorkspace appWorkspace)
        {
            if (stage == 3)
            {
                _wxjServ.clearAutoCalcFlag();
            }
        }

        public void UnRegAutoCalcFed(IntPtr handle)
        {
            if (_wxjServ.Handle == handle)
            {
                _wxjServ.clearAutoCalcFlag();
            }
        }

        /// <summary>
        /// A document holds its own settings; none are stored apart from it, so nothing is loaded.
        /// </summary>
        public void LoadDefaultSetting(Document document)
        {
        }

        public bool LoadGcActiveFeeRateSetting(Document document, bool isActive)
        {
            return false;
        }

        public bool LoadFyActiveFeeRateSetting(Document document, bool isActive)
        {
            return false;
        }

        public bool LoadGcActivePriceFormSetting(Document document, bool isActive)
        {
            return false;
        }

        public bool LoadPriceFormSetting(Document document)
        {
            return false;
        }

        public bool LoadRfTypesSetting(Document document, bool isActive)
        {
            return false;
        }

        public bool LoadPriceAdjustSettingsSetting(Document document)
        {
            return false;
        }

        /// <summary>
        /// The document's values are marked to be calculated again, and its workspace calculates it.
        /// </summary>
        public void DoCalcDocumentEx(Document document)
        {
            document.SetCalcedFalse();
            DocumentWorkspace documentWorkspace = _documentWorkspaces.Values.OfType<DocumentWorkspace>().FirstOrDefault(w => w.Document == document);
            if (documentWorkspace != null)
            {
                documentWorkspace.Calcer.CalcProject(true);
            }
        }

        /// <summary>
        /// Calculates the document on a background thread (IsBg) or at once; the callback gets the
        /// result when it is done.
        /// </summary>
        public IAsyncResult DoCalcDocumentBackground(DoCalcEventArgs e, AsyncCallback callback = null)
        {
            Task task = e.IsBg ? Task.Run(() => DoCalcDocument(e)) : RunNow(e);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }
            return task;
        }

        private Task RunNow(DoCalcEventArgs e)
        {
            DoCalcDocument(e);
            return Task.FromResult(0);
        }

        private void DoCalcDocument(DoCalcEventArgs e)
        {
            if (e.CalcData)
            {
                DoCalcDocumentEx(e.Document);
            }
            e.Document.DataPacket.RecalcData = 0;
        }

        public void RaiseDocumentChangedEvent(object sender, Document document)
        {
            if (DocumentChanged != null)
            {
                DocumentChanged(sender, new RaldaZa.Framework.Core.EventArgs<Document>(document));
            }
        }

        public void RaiseDocumentClosedEvent(Document document)
        {
            if (DocumentClosed != null)
            {
                DocumentClosed(this, new RaldaZa.Framework.Core.EventArgs<Document>(document));
            }
        }

        public string CheckAndSaveDocument(Document document)
        {
            using (SqlTran sqlTran = CreateTran())
            {
                string fileName = CheckAndSaveDocument(document, sqlTran);
                if (fileName != null)
                {
                    SaveToDb(sqlTran);
                }
                return fileName;
            }
        }

        /// <summary>
        /// Saves the document to its file and records the save in the transaction; null when the
        /// document has no file or the save fails. The transaction is then rolled back: the callers
        /// abandon it (信息价升级 returns without committing), and it holds the record's write lock.
        /// </summary>
        public string CheckAndSaveDocument(Document document, SqlTran sqlTran)
        {
            if (string.IsNullOrEmpty(document.FileName) || !document.SaveTo(document.FileName))
            {
                sqlTran.Dispose();
                return null;
            }
            document.DirtyFlags.Dirty = false;
            document.DirtyFlags.DocDataChanged = false;
            document.DirtyFlags.IsNew = false;
            using (IDbCommand command = sqlTran.Connection.CreateCommand())
            {
                command.Transaction = sqlTran.Transaction;
                command.CommandText = "INSERT INTO DocumentSave (FileName, SaveTime, UserId) VALUES (@FileName, @SaveTime, @UserId)";
                AddParameter(command, "@FileName", document.FileName);
                AddParameter(command, "@SaveTime", DateTime.Now.ToString("s"));
                AddParameter(command, "@UserId", UserID);
                command.ExecuteNonQuery();
            }
            return document.FileName;
        }

        private static void AddParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        public SqlTran CreateTran()
        {
            IDbConnection connection = _connectionFactory();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = "CREATE TABLE IF NOT EXISTS DocumentSave (FileName TEXT, SaveTime TEXT, UserId TEXT)";
                command.ExecuteNonQuery();
            }
            return new SqlTran(connection);
        }

        public void SaveToDb(SqlTran sqlTran)
        {
            sqlTran.Commit();
        }

        /// <summary>
        /// The licences of the command: the command itself when the lock licenses its id, none
        /// otherwise.
        /// </summary>
        public IList GetOnlyByCommand(QdCommand command)
        {
            List<QdCommand> records = new List<QdCommand>();
            if (RaldaZa.QD2013.Lock.JjLock.CheckCommandId(command.CmdName))
            {
                records.Add(command);
            }
            return records;
        }

        /// <summary>
        /// The index analysis (指标分析) records of the document under the command; the document keeps
        /// none apart from its data.
        /// </summary>
        public IList GetZbfxByCommand(Document document, string command)
        {
            return new ArrayList();
        }

        #endregion

        #region 业务方法

        #region 类型转换
         
        #endregion

        #region 获取定额数据
        /// <summary>
        /// Id of the data this provider is working on.
        /// </summary>
        private string _donId;

        private string _donKey;
        /// <summary>
        /// This field is separate from _instance, so the current provider can differ from the
        /// shared one.
        /// </summary>
        private static DataProvider _current = null;
        /// <summary>
        /// Ration data grouped by key string.
        /// </summary>
        private Dictionary<string, List<RationData>> _rationGroup;
        #endregion

        #region 单例模式

        #endregion

        #endregion
        private static DataProvider _instance = null;

        /// <summary>
        /// The project files whose saves are recorded (CheckAndSaveDocument), each with its last save,
        /// the latest first.
        /// </summary>
        public List<KeyValuePair<string, DateTime>> GetSavedDocuments()
        {
            var documents = new List<KeyValuePair<string, DateTime>>();
            using (SqlTran sqlTran = CreateTran())
            using (IDbCommand command = sqlTran.Connection.CreateCommand())
            {
                command.Transaction = sqlTran.Transaction;
                command.CommandText = "SELECT FileName, MAX(SaveTime) FROM DocumentSave GROUP BY FileName ORDER BY MAX(SaveTime) DESC, MAX(rowid) DESC";
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        documents.Add(new KeyValuePair<string, DateTime>(reader.GetString(0),
                            DateTime.Parse(reader.GetString(1), System.Globalization.CultureInfo.InvariantCulture)));
                    }
                }
            }
            return documents;
        }
    }
}
