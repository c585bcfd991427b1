using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    public sealed partial class GcClTable
    {
        [System.NonSerialized]
        private Dictionary<string, string> _values;

        /// <summary>
        /// The table's settings by name (GC_CITY, GC_COUNTY, GC_JGB, GC_JXTBN, SRC_XXJNAME, GC_XXJ, LAB8 ...),
        /// kept while the project is open.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> Values
        {
            get { return _values ?? (_values = new Dictionary<string, string>()); }
        }

        /// <summary>A setting of the table; empty when it is not set.</summary>
        public string ObjValue(string name)
        {
            string value;
            return Values.TryGetValue(name, out value) ? value ?? string.Empty : string.Empty;
        }

        /// <summary>The project (table) the settings belong to.</summary>
        public long Gcid
        {
            get { return Ident; }
        }

        /// <summary>The information price of the list named by the table's SRC_XXJNAME, else the first; null for none.</summary>
        public InfoPrice GetXxjItem(IEnumerable<InfoPrice> list)
        {
            var items = (list ?? Enumerable.Empty<InfoPrice>()).ToList();
            return items.FirstOrDefault(p => p.Name == ObjValue("SRC_XXJNAME")) ?? items.FirstOrDefault();
        }
    }

    public partial class GcInfo
    {
        /// <summary>The projects' settings database (its GCSL table), beside the program.</summary>
        public static string GetGcslPath()
        {
            return Path.Combine(Application.StartupPath, "SystemData", "GCSL.db");
        }
    }
}
