using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Business.DataService.DbLibraryServices;
using RaldaZa.QD2013.TemplateCenter;

namespace RaldaZa.QD2013.Plugins.DataLayer
{
    /// <summary>
    /// Opens the template library (the folder of DbLibraryService.TemplateFolder).
    /// </summary>
    public static class MtDataFactory
    {
        public static IDbConnection ConnectDataBase(string path)
        {
            if (!Directory.Exists(path))
                throw new Exceptions.DatabaseLoadFailedException(path);
            return new TemplateLibraryConnection(path);
        }
    }

    /// <summary>
    /// The templates of the library (TemplateDataUtils) as the template choice reads them.
    /// </summary>
    public class ModuleInfoDao
    {
        private readonly IDbConnection _connection;

        public ModuleInfoDao(IDbConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// The library's templates (read afresh) the predicate holds for: the template itself (its name) or one of its
        /// filter entries (its price model, 模板类别).
        /// </summary>
        public IEnumerable<TemplateInfoItem> GetAll(Func<IFilter, bool> predicate)
        {
            var all = new DbLibraryService().GetShareTemplateLibrary().Select(p => TemplateInfoItem.GenerateInfo(p));
            return all.Where(t => predicate(t) || FiltersOf(t).Any(predicate)).ToList();
        }

        /// <summary>
        /// A template's filter entries: the price model (计价模式) it is made for, as the template choice names and
        /// captions it.
        /// </summary>
        public static IEnumerable<FilterRule> FiltersOf(TemplateInfoItem template)
        {
            return TemplateDataUtils.GetTemplateKindList()
                .Where(k => k.Text == template.PriceModel || k.ID == template.PriceModel)
                .Select(k => new FilterRule { Name = "PriceModel" + k.ID, Alias = k.Text, Value = "模板类别・" + k.Text });
        }

        public IEnumerable<TemplateInfoItem> SortByOrder(IEnumerable<TemplateInfoItem> items, Func<TemplateInfoItem, string> order)
        {
            return items.OrderBy(order, StringComparer.Ordinal);
        }

        /// <summary>The file names of the templates among the filters.</summary>
        public string[] GetFileNameList(List<IFilter> filters)
        {
            return filters.OfType<TemplateInfoItem>().Select(t => Path.GetFileName(t.FilePath)).ToArray();
        }
    }

    /// <summary>
    /// The open template library: its folder is the connection string; opening and closing change its state only.
    /// </summary>
    public class TemplateLibraryConnection : IDbConnection
    {
        private ConnectionState _state = ConnectionState.Open;

        public TemplateLibraryConnection(string path)
        {
            this.ConnectionString = path;
        }

        public string ConnectionString { get; set; }
        public int ConnectionTimeout { get { return 0; } }
        public string Database { get { return this.ConnectionString; } }
        public ConnectionState State { get { return this._state; } }

        public IDbTransaction BeginTransaction() { throw new NotSupportedException(); }
        public IDbTransaction BeginTransaction(IsolationLevel il) { throw new NotSupportedException(); }
        public void ChangeDatabase(string databaseName) { this.ConnectionString = databaseName; }
        public void Close() { this._state = ConnectionState.Closed; }
        public IDbCommand CreateCommand() { throw new NotSupportedException(); }
        public void Open() { this._state = ConnectionState.Open; }
        public void Dispose() { this.Close(); }
    }
}

namespace RaldaZa.QD2013.Plugins.DataLayer.Exceptions
{
    /// <summary>The template library could not be opened.</summary>
    public class DatabaseLoadFailedException : Exception
    {
        public DatabaseLoadFailedException(string path)
            : base("模板库无法打开: " + path)
        {
        }
    }
}
