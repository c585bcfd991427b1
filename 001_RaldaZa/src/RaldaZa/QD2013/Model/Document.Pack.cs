using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Serialization;
using RaldaZa.QD2013.Model.ReadWrite;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        /// <summary>
        /// The list the document was put in, if any; a document written as a package leaves it
        /// (WriteToAddtch).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IList<Document> ParentList { get; set; }

        /// <summary>
        /// Calls func for the document and every catalog under it, in tree order, until it
        /// returns ProgressActionResult.ErrForce.
        /// </summary>
        public void ForEachGcCatalogV2(Func<GcCatalog, ProgressActionResult> func)
        {
            var catalogs = new List<GcCatalog>();
            this.ForEachCatalogs<GcCatalog>(catalogs.Add, true, false);
            foreach (GcCatalog catalog in catalogs)
            {
                if (func(catalog) == ProgressActionResult.ErrForce)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Every bill list (XmList) of the document and of the catalogs under it.
        /// </summary>
        public List<XmList> GetXmAllListInGczyqFx()
        {
            var lists = new List<XmList>();
            this.ForEachXmLists(lists.Add, true);
            return lists;
        }

        /// <summary>
        /// Makes child the first of its list; nothing happens for null.
        /// </summary>
        public void SetFirstChild(GcCatalog child)
        {
            if (child != null)
            {
                child.MoveToTop();
            }
        }

        /// <summary>
        /// Writes the print settings (PrintsetInfo) to stream as JSON, the form ReadFromAddtch reads
        /// them back from; nothing when the document has none.
        /// </summary>
        public void GetPrintSetDatas(Stream stream)
        {
            if (this.PrintsetInfo == null)
            {
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.PrintsetInfo));
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Writes the document itself (its XML, without the attached data) to writer as the entry
        /// FileFlag.
        /// </summary>
        public void WriteMainTo(IPackWriter writer)
        {
            writer.Write(XDocSerializer.TryCreateXDocSerializer(this.GetType()), Document.FileFlag, this, "");
        }

        /// <summary>
        /// Checks the document with check; when it answers ErrForce, the errors found in the project
        /// (GcInfo.CheckKindList) are written to writer (when there is one), headed by the step and
        /// the file of refreshWaitInfo.
        /// </summary>
        public void DefaultUpdateDebugLogs(Func<Element, ProgressActionResult> check, JsonPackWriter writer, (string Step, string File) refreshWaitInfo = default((string, string)))
        {
            if (check(this) != ProgressActionResult.ErrForce || writer == null)
            {
                return;
            }
            var log = new StringBuilder();
            log.AppendLine(refreshWaitInfo.Step + " " + refreshWaitInfo.File);
            foreach (CheckKind kind in this.GcInfo.CheckKindList.Where(k => k.CheckKind_Kind == CheckKind.Kind_Error))
            {
                log.AppendLine(kind.Message);
            }
            writer.Write(Encoding.UTF8.GetBytes(log.ToString()));
        }
    }
}
