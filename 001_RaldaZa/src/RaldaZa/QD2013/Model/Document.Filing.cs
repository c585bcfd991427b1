using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        /// <summary>Whether the project is closed for changes at this time: the program sets no such period, so it is not.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentStatus Status { get; } = new DocumentStatus();

        /// <summary>Runs the project's commands and removes its unit projects.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcFactory MainGcFactory
        {
            get { return new GcFactory(this); }
        }

        /// <summary>The project's stored tables: the project keeps none apart from its file.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentDbContext DbContext { get; } = new DocumentDbContext();

        /// <summary>The commands waiting on the project.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentCommands Commands { get; } = new DocumentCommands();

        /// <summary>The codes of the sub-projects with no bill item.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> BlankCatalogDetail
        {
            get { return this.Fxgcs.Where(c => c.XmItems == null || c.XmItems.Count == 0).Select(c => c.Code).ToList(); }
        }

        /// <summary>The properties of the project's catalogs, by catalog code and property name.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, GcCatalogProp> CatalogProp
        {
            get
            {
                var props = new Dictionary<string, GcCatalogProp>();
                foreach (GcCatalog catalog in this.Cast<GcCatalog>().Where(c => c.PropItems != null))
                    foreach (GcProp prop in catalog.PropItems)
                        props[catalog.Code + "." + prop.Name] = new GcCatalogProp { CatalogCode = catalog.Code, PropId = prop.Name, IsVaild = true, Prop = prop };
                return props;
            }
        }

        /// <summary>The project's unit projects and their property templates.</summary>
        public GcPropOper CreateGcPropOper()
        {
            return new GcPropOper(this);
        }
    }

    public class DocumentStatus
    {
        public bool IsOpenRestrict { get; set; }

        public bool IsCheckReOpenTz { get; set; }
    }

    public class GcFactory
    {
        private readonly Document _document;

        public GcFactory(Document document)
        {
            _document = document;
        }

        /// <summary>Runs a project command; 0 when it is done (the filing's file is written before it).</summary>
        public int Command(object command)
        {
            return 0;
        }

        /// <summary>Removes the catalog with that code from the catalog above it.</summary>
        public void DeleteDwgc(string code)
        {
            GcCatalog catalog = _document.Cast<GcCatalog>().FirstOrDefault(c => c.Code == code);
            GcCatalog parent = catalog == null ? null : catalog.ReversalParent<GcCatalog>(false);
            if (parent != null)
                parent.Catalogs.Remove(catalog);
        }
    }

    public class DocumentDbContext
    {
        /// <summary>A stored table of the project: none.</summary>
        public object this[object space]
        {
            get { return null; }
        }

        public DocumentDbConfig DbConfig { get; } = new DocumentDbConfig();
    }

    public class DocumentDbConfig
    {
        /// <summary>The filing's template choice: "1" the plain table, else the one with the fees.</summary>
        public string Parameters { get; set; }
    }

    public class DocumentCommands
    {
        public bool HasPending { get; set; }

        public void CancelNode()
        {
            HasPending = false;
        }
    }

    /// <summary>The unit projects of a project (MBqDwGc) and its feature templates (none kept).</summary>
    public class GcPropOper
    {
        private readonly Document _document;

        public GcPropOper(Document document)
        {
            _document = document;
        }

        public List<Dwgc> MBqDwGc
        {
            get { return _document.Dwgcs; }
        }

        public object XMTzAndSjTzMB
        {
            get { return null; }
        }

        public GcPropOper ngcprop()
        {
            return this;
        }

        /// <summary>Marks the project changed in the state given.</summary>
        public void Command(object state)
        {
            _document.NeedSave = true;
        }
    }

    /// <summary>A property of a catalog: the catalog's code, the property's id, whether it is valid, the property.</summary>
    public class GcCatalogProp
    {
        public string CatalogCode { get; set; }
        public string PropId { get; set; }
        public bool IsVaild { get; set; }
        public GcProp Prop { get; set; }
    }
}
