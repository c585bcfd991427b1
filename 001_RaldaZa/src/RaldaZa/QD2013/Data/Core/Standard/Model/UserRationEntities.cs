/*
 * Loads the four tables of a user supplementary ration library (catalogs, rations, their contents
 * and main materials) into memory when UserRationEntities is built, tracks edits in one EntitySet
 * per table, and writes them back in SaveChanges. Each set keeps its live rows, lists of added and
 * removed rows, and a text snapshot of every row as last read or written. SaveChanges deletes
 * removed rows, inserts added ones with fresh IDs, then updates every row whose snapshot differs.
 * Catalogs reach their rations through the context they hold, which the constructor and the insert
 * step set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    /// <summary>
    /// A catalog of the user supplementary ration library (table RationCatalog: ID, Idx, Name, ParentID).
    /// </summary>
    [Serializable]
    public class CustomRationCatalog : BaseModel
    {
        public int ID { get; set; }
        public int? Idx { get; set; }
        public string Name { get; set; }
        public int? ParentID { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public override int Id { get { return ID; } set { ID = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public int CatalogId { get { return ID; } set { ID = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public string CatalogName { get { return Name; } set { Name = value; } }
        /// <summary>
        /// A null ParentID reads as -1 and a null Idx reads as 0. Setting either wrapper always
        /// stores a value, so neither column goes back to null through it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ParentId { get { return ParentID ?? -1; } set { ParentID = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public int CatalogIndex { get { return Idx ?? 0; } set { Idx = value; } }
        /// <summary>The ration classification the catalog is filed under (not saved).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Guid RationClassifyId { get; set; }

        /// <summary>
        /// Set by the context when it loads or inserts the catalog, and not serialized. A
        /// deserialized catalog, or one added but not yet saved, has no context and lists no
        /// rations.
        /// </summary>
        [NonSerialized]
        internal UserRationEntities Entities;

        /// <summary>The rations of the catalog.</summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public IEnumerable<CustomRation> CustomRations
        {
            get { return Entities == null ? Enumerable.Empty<CustomRation>() : Entities.CustomRations.Where(p => p.CatalogId == ID); }
        }
    }

    /// <summary>
    /// The rows of one table of the library as the maintenance works on them: added and removed rows are kept until
    /// <see cref="UserRationEntities.SaveChanges"/> writes them.
    /// </summary>
    public class EntitySet<T> : IEnumerable<T> where T : BaseModel
    {
        private readonly List<T> _items = new List<T>();
        internal readonly List<T> Added = new List<T>();
        internal readonly List<T> Removed = new List<T>();
        /// <summary>
        /// Snapshot text of each row as last loaded or written, which UpdateChanged compares
        /// against to find changed rows.
        /// </summary>
        internal readonly Dictionary<T, string> Saved = new Dictionary<T, string>();

        internal EntitySet(string table)
        {
            Table = table;
        }

        internal string Table { get; private set; }

        internal IEnumerable<T> Items { get { return _items; } }

        internal void Load(IEnumerable<T> rows)
        {
            foreach (T row in rows)
            {
                _items.Add(row);
                // Loaded rows go into Saved but not into Added, so SaveChanges leaves them alone
                // until their values change.
                Saved[row] = UserRationEntities.Snapshot(row);
            }
        }

        public T Add(T item)
        {
            _items.Add(item);
            Added.Add(item);
            return item;
        }

        public T Remove(T item)
        {
            // A row that was added and not yet saved is simply dropped from Added; only rows
            // already in the library go to Removed. Removing a row that is not in the set does
            // nothing.
            if (_items.Remove(item) && !Added.Remove(item))
                Removed.Add(item);
            return item;
        }

        /// <summary>A copy of the rows, so a caller may remove rows while it goes through them.</summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// 用户补充定额库（自定义定额库）的目录、定额、定额组成与主材，供用户补充定额维护增、删、改；SaveChanges 把改动写入库文件，
    /// 返回写入的行数。
    /// </summary>
    public class UserRationEntities : FileDataObject
    {
        private readonly string _path;

        public UserRationEntities(string path)
        {
            _path = path;
            CustomRationCatalogs = new EntitySet<CustomRationCatalog>("RationCatalog");
            CustomRations = new EntitySet<CustomRation>("CustomRation");
            CustomRationContents = new EntitySet<CustomRationContent>("CustomRationContent");
            CustomRationContentZcs = new EntitySet<CustomRationContentZc>("CustomRationContentZc");
            CustomRationCatalogs.Load(Read<CustomRationCatalog>("select * from RationCatalog order by Idx,ID"));
            CustomRations.Load(Read<CustomRation>("select * from CustomRation order by Idx,ID"));
            CustomRationContents.Load(Read<CustomRationContent>("select * from CustomRationContent order by RatID,Idx,ID"));
            CustomRationContentZcs.Load(Read<CustomRationContentZc>("select * from CustomRationContentZc order by RatID,Idx,ID"));
            // Only rows loaded here and rows inserted by SaveChanges get the context; catalogs
            // added but not yet saved do not.
            foreach (CustomRationCatalog catalog in CustomRationCatalogs.Items)
                catalog.Entities = this;
            LastWrite = WriteTime(path);
        }

        public string Path { get { return _path; } }

        /// <summary>When the library file was last written, as this context last read or wrote it.</summary>
        public DateTime LastWrite { get; private set; }

        public static DateTime WriteTime(string path)
        {
            // An empty path or a missing file gives DateTime.MinValue; otherwise the time is in
            // UTC.
            return string.IsNullOrEmpty(path) || !System.IO.File.Exists(path) ? DateTime.MinValue : System.IO.File.GetLastWriteTimeUtc(path);
        }

        public EntitySet<CustomRationCatalog> CustomRationCatalogs { get; private set; }
        public EntitySet<CustomRation> CustomRations { get; private set; }
        public EntitySet<CustomRationContent> CustomRationContents { get; private set; }
        public EntitySet<CustomRationContentZc> CustomRationContentZcs { get; private set; }

        /// <summary>A table the library does not have has no rows.</summary>
        private List<T> Read<T>(string sql) where T : new()
        {
            // The table name is the fourth space-separated word, so the SQL must begin with
            // "select * from Table". For "select * from RationCatalog order by Idx,ID" the name is
            // RationCatalog.
            string table = sql.Split(' ')[3];
            // When sqlite_master counts zero tables of that name, an empty list is returned
            // instead of querying. A count that does not come back as a long falls through to the
            // query.
            if (Scalar(_path, "select count(*) from sqlite_master where type='table' and name=@name", Param("@name", table)) is long n && n == 0)
                return new List<T>();
            return ReadRows<T>(Query(_path, sql));
        }

        internal static string Snapshot(object model)
        {
            return string.Join("\u0001", ColumnProperties(model.GetType()).Select(p => Convert.ToString(p.GetValue(model, null))));
        }

        /// <summary>
        /// Writes the removed rows (materials, contents, rations, catalogs), then the added ones (catalogs first; each
        /// gets the next free ID of its table), then the changed ones; returns the number of rows written.
        /// </summary>
        public int SaveChanges()
        {
            int count = 0;
            // Children go before parents: materials and contents first, then rations, then
            // catalogs.
            count += Delete(CustomRationContentZcs) + Delete(CustomRationContents) + Delete(CustomRations) + Delete(CustomRationCatalogs);
            count += Insert(CustomRationCatalogs) + Insert(CustomRations) + Insert(CustomRationContents) + Insert(CustomRationContentZcs);
            count += UpdateChanged(CustomRationCatalogs) + UpdateChanged(CustomRations) + UpdateChanged(CustomRationContents) + UpdateChanged(CustomRationContentZcs);
            LastWrite = WriteTime(_path);
            return count;
        }

        private int Delete<T>(EntitySet<T> set) where T : BaseModel
        {
            int count = 0;
            foreach (T row in set.Removed)
            {
                if (Execute(_path, "delete from " + set.Table + " where ID=@id", Param("@id", row.Id)))
                    count++;
                set.Saved.Remove(row);
            }
            set.Removed.Clear();
            return count;
        }

        private int Insert<T>(EntitySet<T> set) where T : BaseModel
        {
            int count = 0;
            foreach (T row in set.Added)
            {
                object max = Scalar(_path, "select max(ID) from " + set.Table);
                // max(ID) is read again for every row, so IDs follow on within one save. With max
                // 7, three added rows get 8, 9 and 10; an empty table starts at 1.
                row.Id = (max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max)) + 1;
                var sqls = new List<string>();
                var parameters = new List<IDataParameter[]>();
                AddInsert(set.Table, row, sqls, parameters);
                if (Execute(_path, sqls, parameters))
                    count++;
                // Recording the snapshot here keeps UpdateChanged from writing the new row a
                // second time in the same save.
                set.Saved[row] = Snapshot(row);
                var catalog = row as CustomRationCatalog;
                if (catalog != null)
                    catalog.Entities = this;
            }
            set.Added.Clear();
            return count;
        }

        private int UpdateChanged<T>(EntitySet<T> set) where T : BaseModel
        {
            int count = 0;
            foreach (T row in set.Items)
            {
                string now = Snapshot(row);
                string saved;
                // Rows with no snapshot, or whose snapshot differs from the current one, are
                // written with Update; the others are skipped.
                if (set.Saved.TryGetValue(row, out saved) && saved == now)
                    continue;
                if (Update(_path, set.Table, row))
                    count++;
                set.Saved[row] = now;
            }
            return count;
        }
    }
}
