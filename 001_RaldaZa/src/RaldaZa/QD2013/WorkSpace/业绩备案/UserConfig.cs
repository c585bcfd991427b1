using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// The filing settings the catalog-to-use dialog (CorresTZ) reads, from the file
    /// SystemData/SystemConfig/业绩备案设置.xml beside the program: the project properties
    /// (&lt;GcProp Key MC/&gt;), the filing catalogs (&lt;Catalog Ident Name ParentId IsCaculate Props/&gt;, Props naming
    /// their properties' keys, comma-separated), the project uses (&lt;Xmyt Code Name SJ/&gt;, SJ the code above) and
    /// their classes (&lt;XmytClass Code Name/&gt;). Without the file everything is empty.
    /// </summary>
    public class UserConfig
    {
        private static UserConfig _instance;
        private DataTable _xmyt;
        private DataTable _xmytClasses;

        public static UserConfig GetInstance()
        {
            return _instance ?? (_instance = new UserConfig());
        }

        public static string ConfigFile
        {
            get { return Path.Combine(Application.StartupPath, "SystemData", "SystemConfig", "业绩备案设置.xml"); }
        }

        /// <summary>The project properties, each by itself (as read by <see cref="ReadGcProp"/>).</summary>
        public Dictionary<GcProp, GcProp> GcProp { get; } = new Dictionary<GcProp, GcProp>();

        /// <summary>The filing catalogs by their ident.</summary>
        public Dictionary<long, FilingCatalog> GcCatalog { get; } = new Dictionary<long, FilingCatalog>();

        /// <summary>
        /// The code lists: a property that takes its value from the project uses (XMYT) and each project-use code,
        /// the code giving its "Code:Name" text.
        /// </summary>
        public Dictionary<object, string> SjdlItems { get; } = new Dictionary<object, string>();

        /// <summary>The project uses (Code, Name, SJ: the code above).</summary>
        public DataTable CachedXMYTShangJi
        {
            get { return _xmyt ?? (_xmyt = ReadTable("Xmyt", "Code", "Name", "SJ")); }
        }

        /// <summary>The classes of the project uses (Code, Name): the top of the project-use tree.</summary>
        public DataTable CachedGklbbmClassXmyt
        {
            get { return _xmytClasses ?? (_xmytClasses = ReadTable("XmytClass", "Code", "Name")); }
        }

        /// <summary>Reads the project properties and the filing catalogs anew.</summary>
        public void ReadGcProp()
        {
            GcProp.Clear();
            GcCatalog.Clear();
            SjdlItems.Clear();
            var root = Load();
            if (root == null)
                return;
            var props = new Dictionary<string, GcProp>();
            foreach (var e in root.Elements("GcProp"))
            {
                var prop = new GcProp { Key = (string)e.Attribute("Key"), MC = (string)e.Attribute("MC") };
                props[prop.Key] = prop;
                GcProp[prop] = prop;
                if (prop.Key == "XMYT")
                    SjdlItems[prop] = prop.MC;
            }
            foreach (DataRow row in CachedXMYTShangJi.Rows)
                SjdlItems[row["Code"].ToString()] = row["Code"] + ":" + row["Name"];
            foreach (var e in root.Elements("Catalog"))
            {
                var catalog = new FilingCatalog
                {
                    CatalogIdent = (long)e.Attribute("Ident"),
                    Name = (string)e.Attribute("Name"),
                    ParentId = (string)e.Attribute("ParentId") ?? "0",
                    IsCaculate = (bool?)e.Attribute("IsCaculate") ?? false,
                };
                foreach (var key in ((string)e.Attribute("Props") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    GcProp prop;
                    if (props.TryGetValue(key.Trim(), out prop))
                        catalog.EngineeringPropList.Add(prop);
                }
                GcCatalog[catalog.CatalogIdent] = catalog;
            }
        }

        private static XElement Load()
        {
            return File.Exists(ConfigFile) ? XElement.Load(ConfigFile) : null;
        }

        private static DataTable ReadTable(string element, params string[] columns)
        {
            var table = new DataTable(element);
            foreach (var column in columns)
                table.Columns.Add(column, typeof(string));
            var root = Load();
            if (root != null)
                foreach (var e in root.Elements(element))
                    table.Rows.Add(columns.Select(c => (object)((string)e.Attribute(c) ?? "")).ToArray());
            return table;
        }
    }

    /// <summary>A catalog of the filing settings and the project properties it carries.</summary>
    public class FilingCatalog
    {
        public long CatalogIdent { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
        public bool IsCaculate { get; set; }
        public List<GcProp> EngineeringPropList { get; } = new List<GcProp>();
    }
}
