using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A project as the exchange-file exports see it (Document.Project).
    /// </summary>
    public class DocumentProject
    {
        private readonly Document document;

        public DocumentProject(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// Whether the project is a filtered bid-record version (业绩备案的筛选版本); no project of
        /// this model is one.
        /// </summary>
        public bool IsFilterVersion
        {
            get { return false; }
        }

        /// <summary>
        /// The project's folder, file list and templates.
        /// </summary>
        public RaldaZa.QD2013.WorkSpace.业绩备案.ProjectContext Context
        {
            get { return new RaldaZa.QD2013.WorkSpace.业绩备案.ProjectContext(document); }
        }

        /// <summary>
        /// The project's service of the type: its fee table (the first catalog's first table), its
        /// machine-shift service (prices handed in the default way).
        /// </summary>
        public T GetService<T>() where T : class
        {
            if (typeof(T) == typeof(FyTable))
            {
                FyTable table = null;
                document.ForEachDescendants(c => { if (table == null && c.FyTables != null) table = c.FyTables.OfType<FyTable>().FirstOrDefault(); });
                return table as T;
            }
            if (typeof(T) == typeof(Jxtb))
                return new Jxtb() as T;
            return null;
        }
    }

    /// <summary>
    /// A fee table's module (one schedule of fee items), as a bid record is checked.
    /// </summary>
    public class FyModule
    {
        public string Schedule { get; set; }
        public string FyName { get; set; }
        public List<FyModuleItem> Datas { get; set; }
    }

    public class FyModuleItem
    {
        public string FyName { get; set; }
        public string ColumnC { get; set; }
    }

    public class CxProperty
    {
        public bool IncludeWmsgcsSfdlf { get; set; }
        public bool Include危险源措施费 { get; set; }
        public bool IncludeAppendixD { get; set; }
    }

    public class BasicInfo
    {
        public string Province { get; set; }
        public string TbrMc { get; set; }
    }
}
