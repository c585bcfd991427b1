// Members of XmSelectionHelper that nothing calls yet, moved here unchanged from XmSelectionHelper.cs:
// they copy catalogs and collect fee entries through another bill model (GcCatalog.Xms/Projects/Path/
// Documents/CopyNewCatalog, XmItem.Siblings/ChangShuYongYuJus/ChangShuQiTas, Document.Contents, and the
// selection half GetSelectXmItems/GetSelectItems), which exists nowhere here, and the selector's users
// need only the rest. This file joins the build once they compile.
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013
{
    public partial class XmSelectionHelper
    {
        /// <summary>
        /// Copies the catalog's items into a new catalog built from its first project, keeping the
        /// items whose names appear among the catalog's own items. It then renumbers their outline
        /// levels and carries the catalog's Path over.
        /// </summary>
        public GcCatalog GetDestCatalog()
        {
            string[] names = this.Catalog.Xms.Select<XmItem, string>((XmItem x) => x.Name).ToArray<string>();
            GcCatalog gcCatalog = GcCatalog.CopyNewCatalog((GcCatalog xm) => xm.Xms.Where<XmItem>((XmItem p) => names.Contains<string>(p.Name)).ToList<XmItem>(), this.Catalog.Projects[0], false);
            // Declared as null first so the anonymous method below can call itself through this
            // variable for nested Siblings.
            Action<XmItem> action = null;
            // Works depth first: each item in the Siblings is raised first, then the item itself
            // is raised by one level.
            action = delegate (XmItem p)
            {
                if (p.Siblings.Any<XmItem>())
                {
                    foreach (XmItem current2 in p.Siblings)
                    {
                        action(current2);
                    }
                }
                p.OutlineLevel++;
            };
            // Each top item is reset to 0 and so ends at level 1; an item reached through Siblings
            // is raised by one above the level it already had.
            foreach (XmItem current in gcCatalog.Xms)
            {
                current.OutlineLevel = 0;
                action(current);
            }
            gcCatalog.Path = this.Catalog.Path;
            return gcCatalog;
        }

        /// <summary>
        /// Gathers both fee-entry lists of every selected item, keeps one entry per XmName, and
        /// puts them in a single Document under a new catalog.
        /// </summary>
        public GcCatalog GetDocument()
        {
            List<Fxgc> list = new List<Fxgc>();
            this.GetSelectXmItems(false).ForEach(delegate (XmItem x)
            {
                list.AddRange(x.ChangShuYongYuJus);
                list.AddRange(x.ChangShuQiTas);
            });
            // Groups the entries by XmName. In a group of several, every entry after the first
            // gets "_1" appended, yet only the first is returned. Entries named A, A, A therefore
            // leave one A in the list and two dropped entries renamed A_1.
            list = (from x in list
                    group x by x.XmName).Select(delegate (IGrouping<string, Fxgc> x)
                    {
                        if (x.Count<Fxgc>() > 1)
                        {
                            foreach (Fxgc current in x)
                            {
                                if (current != x.FirstOrDefault<Fxgc>())
                                {
                                    current.XmName += "_1";
                                }
                            }
                        }
                        return x.FirstOrDefault<Fxgc>();
                    }).ToList<Fxgc>();
            // The new catalog holds only this one document, which takes the source catalog's Path.
            GcCatalog gcCatalog = new GcCatalog();
            Document document = new Document();
            document.Path = this.Catalog.Path;
            document.Contents.Fxgcs = list;
            gcCatalog.Documents.Add(document);
            return gcCatalog;
        }

        /// <summary>
        /// Does the same gathering and one-per-name reduction as GetDocument, but starts from the
        /// selected items that are Fxgc and returns the list itself.
        /// </summary>
        public IEnumerable<Fxgc> GetSelectFxgcs()
        {
            List<Fxgc> list = new List<Fxgc>();
            this.GetSelectItems().OfType<Fxgc>().ToList<Fxgc>().ForEach(delegate (Fxgc x)
            {
                list.AddRange(x.ChangShuYongYuJus);
                list.AddRange(x.ChangShuQiTas);
            });
            list = (from x in list
                    group x by x.XmName).Select(delegate (IGrouping<string, Fxgc> x)
                    {
                        if (x.Count<Fxgc>() > 1)
                        {
                            foreach (Fxgc current in x)
                            {
                                if (current != x.FirstOrDefault<Fxgc>())
                                {
                                    current.XmName += "_1";
                                }
                            }
                        }
                        return x.FirstOrDefault<Fxgc>();
                    }).ToList<Fxgc>();
            return list;
        }
    }
}
